/*
 * Wraps an immutable F# map as a one-case union struct and makes it a monoid under a right-biased
 * union. Append walks the right map's entries with Map.fold and adds each one to the left map
 * through AddEntry. The left map is the starting state, and each right entry overwrites any
 * matching key. Both inputs stay unchanged, because adding to an F# map returns a new map.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A map combined by union; where both sides hold a key, the right side wins.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct MMap<TKey, TValue> : IEquatable<MMap<TKey, TValue>>, IStructuralEquatable, IComparable<MMap<TKey, TValue>>, IComparable, IStructuralComparable, IMonoid<MMap<TKey, TValue>>
{
    /// <summary>
    /// Keys are kept in F# comparison order, which is also the order in which the fold in Append
    /// visits the right side's entries.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<TKey, TValue> item;

    public MMap(FSharpMap<TKey, TValue> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MMap<TKey, TValue> NewMMap(FSharpMap<TKey, TValue> item) => new MMap<TKey, TValue>(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpMap<TKey, TValue> Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, since there is one union case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<MMap<TKey, TValue>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<MMap<TKey, TValue>, string>, Unit, string, string, MMap<TKey, TValue>>("%+A"))
            .Invoke(this);

    public int CompareTo(MMap<TKey, TValue> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MMap<TKey, TValue>)obj);

    /// <summary>
    /// Both maps are handed to F# generic comparison, which orders them.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((MMap<TKey, TValue>)obj).item);

    /// <summary>
    /// With the zero shifts gone, the hash is the fixed offset plus the generic hash of the map.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is MMap<TKey, TValue> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(MMap<TKey, TValue> obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is MMap<TKey, TValue> other && Equals(other);

    /// <summary>
    /// The empty map.
    /// </summary>
    public static MMap<TKey, TValue> Empty => new MMap<TKey, TValue>(MapModule.Empty<TKey, TValue>());

    /// <summary>
    /// Every entry of both sides; on a key held by both, the right value.
    /// </summary>
    public static MMap<TKey, TValue> Append(MMap<TKey, TValue> m1, MMap<TKey, TValue> m2) => new MMap<TKey, TValue>(MapModule.Fold(new AddEntry(), m1.item, m2.item));


    /// <summary>
    /// Folds one entry of the right side into the map, replacing any value held under its key.
    /// </summary>
    [Serializable]
    internal sealed class AddEntry : OptimizedClosures.FSharpFunc<FSharpMap<TKey, TValue>, TKey, TValue, FSharpMap<TKey, TValue>>
    {
        /// <summary>
        /// Written as a three-argument closure, so the fold can call it with all of its arguments
        /// at once. Example: left {a:1, b:2} with right {b:3, c:4} runs Add for b and then for c,
        /// and ends as {a:1, b:3, c:4}; the left value 2 for b is dropped.
        /// </summary>
        public override FSharpMap<TKey, TValue> Invoke(FSharpMap<TKey, TValue> map, TKey key, TValue value) => map.Add(key, value);
    }
}
