/*
 * Models what stands in for a message that cannot be shown yet. It is a closed set of cases told
 * apart by an integer tag, and WhenPending (tag 0) is the only case; it carries the pending view
 * as its payload. Equality, hashing and ordering check the tag in the base class first. Only then
 * do they hand off to the virtual *Fields methods, which the case overrides to handle its payload.
 * MapItemResult builds values through NewWhenPending and puts them on the error side of an item
 * result.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

/// <summary>
/// What the history shows in place of a message: the pending view while the message loads.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ItemErrorView : IEquatable<ItemErrorView>, IStructuralEquatable, IComparable<ItemErrorView>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int WhenPending = 0;
    }

    /// <summary>
    /// Set once by the case's constructor, as WhenPending passes 0. Every case-dependent decision
    /// (IsWhenPending, equality, hashing, ordering) reads it, so a case's number and its Is* test
    /// must change together.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal ItemErrorView(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Outside code can only create a value here, since both constructors are internal. The payload
    /// is stored as given, with no null check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ItemErrorView NewWhenPending(global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View item) => new WhenPending(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhenPending => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ItemErrorView, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ItemErrorView, string>, Unit, string, string, ItemErrorView>("%+A")).Invoke(this);

    public int CompareTo(ItemErrorView obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and then compares as 1, so null sorts before every value. An
    /// object of another type throws InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ItemErrorView)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ItemErrorView)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(ItemErrorView obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// These are reached only after the tags matched, so overrides may cast obj to their own case.
    /// The base versions treat payloads as tied, equal, and adding 0 to the hash.
    /// </summary>
    internal virtual int CompareFields(ItemErrorView obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(ItemErrorView obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(ItemErrorView obj) => true;

    /// <summary>
    /// With the single case, _tag is 0, so both shift terms are 0 and the result is -1640531527
    /// plus HashFields. For example, HashFields of 10 gives -1640531517. Values that are Equals
    /// must hash alike, so this must stay in step with the Equals overloads.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ItemErrorView obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ItemErrorView other && Equals(other, comp);

    /// <summary>
    /// Uses F# equivalence-relation equality for the payload, while the overload taking a comparer
    /// defers to that comparer.
    /// </summary>
    public bool Equals(ItemErrorView obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is ItemErrorView other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class WhenPending : ItemErrorView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View item;

        [DebuggerNonUserCode]
        internal WhenPending(global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View Item => item;

        internal override int CompareFields(ItemErrorView obj, IComparer comp)
        {
            // The cast holds because the base CompareTo calls this only after the tags matched.
            var other = (WhenPending)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // Since hash starts at 0, both shift terms vanish and this is -1640531527 plus the
            // payload's hash. The outer GetHashCode then adds -1640531527 again on top.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(ItemErrorView obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View>(comp, item, ((WhenPending)obj).item);

        /// <summary>
        /// The payload is the WhenPending view struct, whose Equals returns true for any other
        /// view, so any two WhenPending values are equal here.
        /// </summary>
        internal override bool EqualsFields(ItemErrorView obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.Chat.Messages.Item.WhenPending.View>(item, ((WhenPending)obj).item);
    }

}
