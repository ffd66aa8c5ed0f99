/*
 * Models the error side of the chat's message history as a union with one case, WhenPending, which
 * carries the pending view shown while the history loads. The base class keeps the case number in
 * _tag. Is*, CompareTo, GetHashCode and Equals read that number first, and they hand the payload
 * to the case's CompareFields, HashFields or EqualsFields overrides only once both tags have
 * matched. Outside this assembly, instances come only from NewWhenPending, because every
 * constructor is internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat;

/// <summary>
/// What the chat shows in place of the message history: the pending view while the history loads.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class MessagesErrorView : IEquatable<MessagesErrorView>, IStructuralEquatable, IComparable<MessagesErrorView>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers of the union. WhenPending is 0, which is the value its constructor passes to
    /// the base and the value IsWhenPending tests.
    /// </summary>
    public static class Tags
    {
        public const int WhenPending = 0;
    }

    /// <summary>
    /// Case number, set once by the constructor. Comparison, hashing and equality all check it
    /// before they look at any payload.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal MessagesErrorView(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MessagesErrorView NewWhenPending(global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View item) => new WhenPending(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhenPending => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MessagesErrorView, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MessagesErrorView, string>, Unit, string, string, MessagesErrorView>("%+A")).Invoke(this);

    /// <summary>
    /// Uses F# generic comparison for the payload. A null argument sorts before this instance and
    /// gives 1.
    /// </summary>
    public int CompareTo(MessagesErrorView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An argument that is not a MessagesErrorView throws InvalidCastException from the cast. Null
    /// passes through the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MessagesErrorView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((MessagesErrorView)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(MessagesErrorView obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for a case without payload: payloads compare as 0, hash to 0 and count as equal.
    /// WhenPending overrides all four.
    /// </summary>
    internal virtual int CompareFields(MessagesErrorView obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(MessagesErrorView obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(MessagesErrorView obj) => true;

    /// <summary>
    /// Mixes the payload hash with the tag. For WhenPending the tag is 0, so (0 &lt;&lt; 6) + (0
    /// &gt;&gt; 2) = 0 and the result is -1640531527 plus HashFields. Values that Equals finds
    /// equal share tag and payload, so they hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check comes first, so the cast inside EqualsFields always meets the same case as
    /// this one.
    /// </summary>
    public bool Equals(MessagesErrorView obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is MessagesErrorView other && Equals(other, comp);

    /// <summary>
    /// Without a comparer, payloads are equated with F# ER equality; the overload above uses the
    /// given IEqualityComparer instead.
    /// </summary>
    public bool Equals(MessagesErrorView obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is MessagesErrorView other && Equals(other);

    /// <summary>
    /// The single case. It holds the pending view and passes tag 0 to the base.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhenPending : MessagesErrorView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View item;

        [DebuggerNonUserCode]
        internal WhenPending(global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View Item => item;

        internal override int CompareFields(MessagesErrorView obj, IComparer comp)
        {
            // The cast holds because CompareTo reaches this point only when both tags are 0.
            var other = (WhenPending)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // hash is 0 on entry, so the shift terms add 0 and the result is -1640531527 plus the
            // item's hash. GetHashCode then adds the constant again, together with the tag mix.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(MessagesErrorView obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View>(comp, item, ((WhenPending)obj).item);

        internal override bool EqualsFields(MessagesErrorView obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending.View>(item, ((WhenPending)obj).item);
    }

}
