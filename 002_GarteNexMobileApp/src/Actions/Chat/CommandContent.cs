/*
 * Models three kinds of chat command content as a union. A base class holds an integer tag, nested
 * subclasses Messages and Input cover the cases with data, and one cached base instance stands for
 * Close. Equality, hashing and ordering sit in the base class: they check the tag first and only
 * then call the virtual Fields hooks, which each data case overrides to handle its single payload
 * after a downcast. The base hooks return 0 or true, which suits Close since it has no payload.
 * Messages holds an FSharp.Core Result whose Ok side is a messages command and whose Error side is
 * a MessagesErrorCommand.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat;

/// <summary>
/// A command from the message history (or its pending view), from the input, or closing the chat.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class CommandContent : IEquatable<CommandContent>, IStructuralEquatable, IComparable<CommandContent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers; they must match the tags passed to base by Messages (0) and Input (1) and to
    /// the cached Close (2).
    /// </summary>
    public static class Tags
    {
        public const int Messages = 0;
        public const int Input = 1;
        public const int Close = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly obtains cases only through NewMessages, NewInput and
    /// Close; the subclasses pass their fixed tag up through base.
    /// </summary>
    [DebuggerNonUserCode]
    internal CommandContent(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each call allocates a new Messages object, so data cases must be compared with Equals rather
    /// than by reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CommandContent NewMessages(global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand> item) => new Messages(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMessages => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CommandContent NewInput(global::GarteNex.Mobile.App.Actions.Chat.Input.Command item) => new Input(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInput => _tag == 1;

    /// <summary>
    /// Close carries no data, so one instance is built at type initialisation and the Close
    /// property always returns it.
    /// </summary>
    internal static readonly CommandContent _unique_Close = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CommandContent Close => _unique_Close;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClose => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandContent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandContent, string>, Unit, string, string, CommandContent>("%+A")).Invoke(this);

    public int CompareTo(CommandContent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument becomes a null CommandContent and compares as 1; an object of another type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CommandContent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((CommandContent)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(CommandContent obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Called only after the tags matched, which lets overrides cast obj to their own case; the
    /// base value 0 leaves Close values tied.
    /// </summary>
    internal virtual int CompareFields(CommandContent obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(CommandContent obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(CommandContent obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash. For Close, HashFields gives 0 and tag 2 gives (2
    /// &lt;&lt; 6) + (2 &gt;&gt; 2) = 128, so the result is -1640531527 + 128 = -1640531399.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check must come before EqualsFields, because the overrides cast obj to their own
    /// case and would throw on a different one.
    /// </summary>
    public bool Equals(CommandContent obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CommandContent other && Equals(other, comp);

    public bool Equals(CommandContent obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is CommandContent other && Equals(other);

    /// <summary>
    /// Case 0; its payload is a Result, so success and error commands share this case and differ
    /// only inside the payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Messages : CommandContent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand> item;

        [DebuggerNonUserCode]
        internal Messages(global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand> item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand> Item => item;

        /// <summary>
        /// The cast cannot fail, because the base comparison calls this only when both tags are 0.
        /// </summary>
        internal override int CompareFields(CommandContent obj, IComparer comp)
        {
            var other = (Messages)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand>>(comp, item, other.item);
        }

        /// <summary>
        /// The running hash starts at 0, so this returns the payload hash plus -1640531527;
        /// GetHashCode in the base then mixes in the tag.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(CommandContent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand>>(comp, item, ((Messages)obj).item);

        internal override bool EqualsFields(CommandContent obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.Command, MessagesErrorCommand>>(item, ((Messages)obj).item);
    }

    /// <summary>
    /// Case 1, passing tag 1 to base; its payload is compared, hashed and checked the same way as
    /// the Messages payload.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Input : CommandContent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Chat.Input.Command item;

        [DebuggerNonUserCode]
        internal Input(global::GarteNex.Mobile.App.Actions.Chat.Input.Command item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Actions.Chat.Input.Command Item => item;

        /// <summary>
        /// The cast cannot fail, because comparison reaches this only when both tags are 1.
        /// </summary>
        internal override int CompareFields(CommandContent obj, IComparer comp)
        {
            var other = (Input)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.Command>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Reached only after the base matched both tags as 1, so the cast to Input succeeds.
        /// </summary>
        internal override bool EqualsFields(CommandContent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.Command>(comp, item, ((Input)obj).item);

        internal override bool EqualsFields(CommandContent obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Input.Command>(item, ((Input)obj).item);
    }

}
