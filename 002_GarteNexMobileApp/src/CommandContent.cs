/*
 * Represents a command from one of three sources as a tagged union: the abstract base holds an int
 * tag naming the case, and each nested sealed subclass holds that case's payload. Equals,
 * GetHashCode and CompareTo in the base check or mix in the tag first, and only then call the
 * virtual field methods. Each case overrides those methods to downcast the other value and compare
 * or hash its own payload. The Result case carries an FSharpResult whose Ok side is an
 * Identified<AuthenticatedIdentity, OkCommand> and whose Error side is an ErrorCommand, so both
 * outcomes share tag 1.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App;

/// <summary>
/// Where a command comes from: the header, the screen (the signed-in one, with the user, or one
/// shown before), or the panel open over it.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CommandContent : IEquatable<CommandContent>, IStructuralEquatable, IComparable<CommandContent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers are the tags each case constructor passes to the base, and also the sort order
    /// between cases: Header &lt; Result &lt; Actions.
    /// </summary>
    public static class Tags
    {
        public const int Header = 0;
        public const int Result = 1;
        public const int Actions = 2;
    }

    /// <summary>
    /// Set once by the case constructor; the base class branches on this number, never on the
    /// runtime type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only cases in this assembly pick a tag; a tag that did not match the subclass
    /// would make the field overrides cast to the wrong type.
    /// </summary>
    [DebuggerNonUserCode]
    internal CommandContent(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CommandContent NewHeader(global::GarteNex.Mobile.App.Header.Command item) => new Header(item);

    /// <summary>
    /// Is* properties read the tag only; after a true result, cast to the matching nested class to
    /// reach Item.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsHeader => _tag == 0;

    /// <summary>
    /// Ok and Error outcomes both live under tag 1, so between two Results the FSharpResult
    /// comparison decides order and equality.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CommandContent NewResult(FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand> item) => new Result(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsResult => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CommandContent NewActions(global::GarteNex.Mobile.App.Actions.Command item) => new Actions(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsActions => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandContent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandContent, string>, Unit, string, string, CommandContent>("%+A")).Invoke(this);

    public int CompareTo(CommandContent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((CommandContent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((CommandContent)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(CommandContent obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Base defaults treat payloads as equal with a zero hash; all three cases here override them,
    /// so they would apply only to a case without overrides.
    /// </summary>
    internal virtual int CompareFields(CommandContent obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(CommandContent obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(CommandContent obj) => true;

    /// <summary>
    /// Worked example: Actions (tag 2) adds (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, Result
    /// adds 64 and Header 0, on top of the payload hash and the fixed offset, so equal payloads in
    /// different cases usually hash apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test must run before EqualsFields: each override casts the argument to its own case
    /// and would throw InvalidCastException on another case.
    /// </summary>
    public bool Equals(CommandContent obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CommandContent other && Equals(other, comp);

    /// <summary>
    /// ER equality: a NaN in a payload equals itself here, while the comparer overload follows the
    /// comparer given.
    /// </summary>
    public bool Equals(CommandContent obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is CommandContent other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Header : CommandContent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Header.Command item;

        [DebuggerNonUserCode]
        internal Header(global::GarteNex.Mobile.App.Header.Command item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Header.Command Item => item;

        /// <summary>
        /// Reached only when tags matched, so the cast finds a Header; the payload's generic
        /// comparison under comp is the result.
        /// </summary>
        internal override int CompareFields(CommandContent obj, IComparer comp)
        {
            var other = (Header)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Command>(comp, item, other.item);
        }

        /// <summary>
        /// hash starts at 0, so the shift term is 0 and the result is the fixed offset plus the
        /// payload hash; the base then mixes in the tag.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(CommandContent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.Command>(comp, item, ((Header)obj).item);

        internal override bool EqualsFields(CommandContent obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Header.Command>(item, ((Header)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Result : CommandContent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand> item;

        [DebuggerNonUserCode]
        internal Result(FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand> item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand> Item => item;

        /// <summary>
        /// FSharpResult compares its own case first, so an Ok and an Error are ordered by case, not
        /// by their payloads.
        /// </summary>
        internal override int CompareFields(CommandContent obj, IComparer comp)
        {
            var other = (Result)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand>>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand>>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Equal only when both are Ok or both are Error and the inner values match under comp.
        /// </summary>
        internal override bool EqualsFields(CommandContent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand>>(comp, item, ((Result)obj).item);

        internal override bool EqualsFields(CommandContent obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkCommand>, ErrorCommand>>(item, ((Result)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Actions : CommandContent
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Command item;

        [DebuggerNonUserCode]
        internal Actions(global::GarteNex.Mobile.App.Actions.Command item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Actions.Command Item => item;

        /// <summary>
        /// Same pattern as Header: the cast relies on the tag check in CompareTo, and the Actions
        /// payload decides the order.
        /// </summary>
        internal override int CompareFields(CommandContent obj, IComparer comp)
        {
            var other = (Actions)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Command>(comp, item, other.item);
        }

        /// <summary>
        /// Same 0 start as the other cases, so only the payload hash and fixed offset remain before
        /// the base adds 128 for tag 2.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Command>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(CommandContent obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Command>(comp, item, ((Actions)obj).item);

        internal override bool EqualsFields(CommandContent obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Command>(item, ((Actions)obj).item);
    }
}
