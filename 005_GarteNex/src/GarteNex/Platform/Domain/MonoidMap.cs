/*
 * Wraps an immutable F# map whose values are themselves monoids and makes the map a monoid too.
 * Append keeps every key of both sides, and where a key is on both, it appends the two values with
 * the value type's own Append, left first. The work runs as a Map.fold over the right map,
 * starting from the left map and passing each entry through AppendEntry. The left-then-right order
 * matters for value types such as MList or MVOption, whose Append is not symmetric.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A map combined by union; where both sides hold a key, the two values are appended in turn.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct MonoidMap<TKey, TValue> : IEquatable<MonoidMap<TKey, TValue>>, IStructuralEquatable, IComparable<MonoidMap<TKey, TValue>>, IComparable, IStructuralComparable, IMonoid<MonoidMap<TKey, TValue>>
    where TValue : IMonoid<TValue>
{
    /// <summary>
    /// Values here combine per key. Keys follow F# comparison order, which is the order in which
    /// the fold in Append walks the right side.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<TKey, TValue> item;

    public MonoidMap(FSharpMap<TKey, TValue> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MonoidMap<TKey, TValue> NewMonoidMap(FSharpMap<TKey, TValue> item) => new MonoidMap<TKey, TValue>(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpMap<TKey, TValue> Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, since the union has one case.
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
            new PrintfFormat<FSharpFunc<MonoidMap<TKey, TValue>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<MonoidMap<TKey, TValue>, string>, Unit, string, string, MonoidMap<TKey, TValue>>("%+A"))
            .Invoke(this);

    public int CompareTo(MonoidMap<TKey, TValue> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MonoidMap<TKey, TValue>)obj);

    /// <summary>
    /// Both maps are handed to F# generic comparison, which orders them.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((MonoidMap<TKey, TValue>)obj).item);

    /// <summary>
    /// The shifts on 0 vanish, so the hash is the fixed offset plus the generic hash of the map.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is MonoidMap<TKey, TValue> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(MonoidMap<TKey, TValue> obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is MonoidMap<TKey, TValue> other && Equals(other);

    /// <summary>
    /// The empty map.
    /// </summary>
    public static MonoidMap<TKey, TValue> Empty => new MonoidMap<TKey, TValue>(MapModule.Empty<TKey, TValue>());

    /// <summary>
    /// Every entry of both sides; on a key held by both, the left value appended with the right one.
    /// </summary>
    public static MonoidMap<TKey, TValue> Append(MonoidMap<TKey, TValue> m1, MonoidMap<TKey, TValue> m2) => new MonoidMap<TKey, TValue>(MapModule.Fold(new AppendEntry(), m1.item, m2.item));


    /// <summary>
    /// Folds one entry of the right side into the map, appending it to any value already held
    /// under its key.
    /// </summary>
    [Serializable]
    internal sealed class AppendEntry : OptimizedClosures.FSharpFunc<FSharpMap<TKey, TValue>, TKey, TValue, FSharpMap<TKey, TValue>>
    {
        /// <summary>
        /// Example with MList values: left {a:[1]} and right {a:[2], b:[3]} give {a:[1, 2], b:[3]}.
        /// Key a is found and becomes Append([1], [2]), while b is new and is added as it is. The
        /// looked-up value comes from the accumulated map, which starts as the left map.
        /// TValue.Append resolves through the static member that the type constraint requires.
        /// </summary>
        public override FSharpMap<TKey, TValue> Invoke(FSharpMap<TKey, TValue> map, TKey key, TValue value) =>
            map.TryGetValue(key, out var left) ? map.Add(key, TValue.Append(left, value)) : map.Add(key, value);
    }
}
