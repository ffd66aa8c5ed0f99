/*
 * Event is a two-case union over keys: Added and Removed each pass their tag, 0 or 1, to the base
 * constructor and expose their key through the abstract Key, so the base class compares, hashes
 * and tests equality without checking which subclass it holds. Both case constructors are
 * internal, so other assemblies build events through NewAdded and NewRemoved. TStateEvent.Reducer
 * reads the cases to grow or shrink a result set.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain.ResultSet;

/// <summary>
/// A change to a result set: a key joined it or left it. Equality and ordering look at the case
/// first, Added before Removed, then at the key.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Event<TKey> : IEquatable<Event<TKey>>, IStructuralEquatable, IComparable<Event<TKey>>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int Added = 0;
        public const int Removed = 1;
    }

    /// <summary>
    /// The case number fixed at construction; Tag, IsAdded, IsRemoved and every comparison read it
    /// rather than testing the runtime type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Event<TKey> NewAdded(TKey item) => new Added(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Event<TKey> NewRemoved(TKey item) => new Removed(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAdded
    {
        [DebuggerNonUserCode]
        get => _tag == 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemoved
    {
        [DebuggerNonUserCode]
        get => _tag == 1;
    }

    /// <summary>
    /// The key of either case.
    /// </summary>
    internal abstract TKey Key { get; }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Event<TKey>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Event<TKey>, string>, Unit, string, string, Event<TKey>>("%+A"))
            .Invoke(this);

    public int CompareTo(Event<TKey> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A class cast lets null through to the comparer overload, where it is handled; an object of
    /// any other type throws InvalidCastException here.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Event<TKey>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Event<TKey>)obj;
        // A null sorts before any event.
        if (other is null)
        {
            return 1;
        }
        // Tags are 0 or 1, so the difference cannot overflow.
        if (_tag != other._tag)
        {
            return _tag - other._tag;
        }
        // Same case, so the keys decide, e.g. Removed(3) against Removed(5) gives the generic
        // comparison of 3 and 5, which is negative.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Key, other.Key);
    }

    /// <summary>
    /// The tag term (tag &lt;&lt; 6) + (tag &gt;&gt; 2) is 0 for Added and 64 for Removed, so
    /// Added(k) hashes to seed + hash(k) and Removed(k) to 64 more, keeping the two cases of one
    /// key apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Key) + ((_tag << 6) + (_tag >> 2)));

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality under a caller's comparer: a null or non-Event argument fails the type test and
    /// gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Event<TKey> other && _tag == other._tag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Key, other.Key);

    /// <summary>
    /// Uses F#'s equivalence-relation equality on keys, under which a NaN key equals itself, so an
    /// event keyed by NaN still equals its copy.
    /// </summary>
    public bool Equals(Event<TKey> obj) =>
        obj is not null && _tag == obj._tag && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Key, obj.Key);

    /// <summary>
    /// The as cast turns null or a foreign type into null, which the typed overload rejects.
    /// </summary>
    public sealed override bool Equals(object obj) => Equals(obj as Event<TKey>);

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Added : Event<TKey>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TKey item;

        [DebuggerNonUserCode]
        internal Added(TKey item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TKey Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        internal override TKey Key => item;
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Removed : Event<TKey>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TKey item;

        [DebuggerNonUserCode]
        internal Removed(TKey item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public TKey Item
        {
            [DebuggerNonUserCode]
            get => item;
        }

        internal override TKey Key => item;
    }
}
