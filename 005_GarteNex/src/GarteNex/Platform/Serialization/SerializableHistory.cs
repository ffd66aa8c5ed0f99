/*
 * Converts a `History<a>` to and from `HistorySnapshot<a>`, a flat record holding a list of
 * (value, time) bounds plus one final value. `ofHistory` folds the history from the right: each
 * layer that has a bound prepends its value and time to the snapshot built from the layers below
 * it. `asHistory` unfolds a snapshot by popping one bound per step until the list is empty. For a
 * history built through these two functions, `asHistory` rebuilds the same layer order and times
 * that `ofHistory` flattened. Both structs define structural equality, ordering and hashing over
 * their two fields.
 */
namespace GarteNex.Platform.Serialization;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Domain;
[CompilationMapping(SourceConstructFlags.Module)]
public static class SerializableHistory
{
    /// <summary>
    /// The folder sees each layer after its inner history has already become a snapshot. For
    /// example, value 1 bounded at t1 over value 2 with no bound gives Bounds [(1, t1)] and Value
    /// 2. The outermost layer's value therefore comes first in the list, and the innermost
    /// unbounded value becomes the snapshot's Value.
    /// </summary>
    public static HistorySnapshot<a> ofHistory<a>(
        History<a> history)
        => History.FoldRightTailRec<a, HistorySnapshot<a>>
            (FSharpList<HistoryTail<DateTimeOffset, a>>.Empty,
            FuncConvert.FromFunc<HistoryF<HistorySnapshot<a>, a>, HistorySnapshot<a>>((historyF) =>
            {
                var head = historyF.HistoryBound;
                if (head.IsSome)
                {
                    var h = head.Item;
                    // The current layer's value is paired with its bound's time and placed ahead
                    // of the inner snapshot's bounds; the inner snapshot's Value is carried up
                    // unchanged.
                    return new(
                        FSharpList<SerializableHistoryBound<a>>.Cons(new(historyF.Value, h.Time), h.History.Bounds),
                        h.History.Value);
                }
                else return new(FSharpList<SerializableHistoryBound<a>>.Empty, historyF.Value);
            }), history);
    /// <summary>
    /// Unfolding reverses `ofHistory`: [(1, t1)] with Value 2 yields a layer of value 1 bounded at
    /// t1, then a layer of value 2 with no bound.
    /// </summary>
    public static History<a> asHistory<a>(
        HistorySnapshot<a> serializableHistory)
        => History.UnfoldTailRec<a, HistorySnapshot<a>>
            (FSharpList<TimedValue<DateTimeOffset, a>>.Empty,
            FuncConvert.FromFunc<HistorySnapshot<a>, HistoryF<HistorySnapshot<a>, a>>((serializableHistory) =>
            {
                var bounds = serializableHistory.Bounds;
                // The remaining bounds shrink by one each step, so an empty list marks the
                // innermost layer and ends the unfold.
                if (!bounds.IsEmpty)
                {
                    var head = bounds.Head;
                    // The tail snapshot keeps the same final Value; only the first bound is
                    // consumed here.
                    HistorySnapshot<a> tailHistory = new(bounds.Tail,
                        serializableHistory.Value);
                    return new(FSharpValueOption<HistoryBound<HistorySnapshot<a>>>.NewValueSome(new(tailHistory, head.Time)),
                        head.Value);
                }
                else return new(FSharpValueOption<HistoryBound<HistorySnapshot<a>>>.ValueNone, serializableHistory.Value);
            }), serializableHistory);

    /// <summary>
    /// The attributes keep all members available to reflection-based serializers and mark the
    /// struct as an F# record with fields Bounds (0) and Value (1).
    /// </summary>
    [Serializable]
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct HistorySnapshot<T> : IEquatable<HistorySnapshot<T>>, IStructuralEquatable, IComparable<HistorySnapshot<T>>, IComparable, IStructuralComparable
    {
        internal readonly FSharpList<SerializableHistoryBound<T>> storedBounds;
        internal readonly T storedValue;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<SerializableHistoryBound<T>> Bounds => storedBounds;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public T Value => storedValue;
        /// <summary>
        /// Keeps the fields and properties of every `HistorySnapshot&lt;&gt;` instantiation when
        /// trimming, so reflection can still reach them once the constructor is used.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicFields |
            DynamicallyAccessedMemberTypes.NonPublicProperties |
            DynamicallyAccessedMemberTypes.PublicProperties,
            typeof(HistorySnapshot<>))]
        public HistorySnapshot(
            FSharpList<SerializableHistoryBound<T>> bounds, T value)
        { storedBounds = bounds; storedValue = value; }
        /// <summary>
        /// Uses F# structured printing with "%+A", which also prints non-public members.
        /// </summary>
        public override string ToString()
            => ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<HistorySnapshot<T>, string>, Unit, string, string, HistorySnapshot<T>>("%+A"))
                .Invoke(this);
        /// <summary>
        /// Ordering is lexicographic: bounds first, element by element through the list's
        /// structural comparison, then Value only when the bound lists tie.
        /// </summary>
        public int CompareTo(HistorySnapshot<T> obj)
        {
            var comparer = LanguagePrimitives.GenericComparer;
            int result = ((IStructuralComparable)storedBounds).CompareTo(obj.storedBounds, comparer);
            if (result != 0) return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, storedValue, obj.storedValue);
        }
        /// <summary>
        /// A null argument or one of another type fails at the unboxing cast instead of returning a
        /// sign.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((HistorySnapshot<T>)obj!);
        public int CompareTo(object? obj, IComparer comp)
        {
            var other = (HistorySnapshot<T>)obj!;
            int result = ((IStructuralComparable)storedBounds).CompareTo(other.storedBounds, comp);
            if (result != 0) return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, storedValue, other.storedValue);
        }
        /// <summary>
        /// Value is mixed in before Bounds, each step adding the field hash to shifted copies of
        /// the running hash; equal snapshots still hash equal, because both fields always feed in.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, storedValue) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (((IStructuralEquatable)storedBounds).GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        /// <summary>
        /// The parameterless forms delegate to the comparer-based ones with F#'s generic comparers.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        public bool Equals(object? obj, IEqualityComparer comp)
            => obj is HistorySnapshot<T> other
            && ((IStructuralEquatable)storedBounds).Equals(other.storedBounds, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, storedValue, other.storedValue);
        /// <summary>
        /// Uses F#'s equivalence-relation equality, so a NaN inside a field equals itself here,
        /// unlike the comparer-based overload, which follows `comp`.
        /// </summary>
        public bool Equals(HistorySnapshot<T> obj)
            => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(storedBounds, obj.storedBounds)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(storedValue, obj.storedValue);
        public override bool Equals(object? obj)
            => obj is HistorySnapshot<T> other && Equals(other);
    }

    /// <summary>
    /// One bound as stored in a snapshot: the value of a history layer and the time at which that
    /// layer was bounded.
    /// </summary>
    [Serializable]
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct SerializableHistoryBound<T> : IEquatable<SerializableHistoryBound<T>>, IStructuralEquatable, IComparable<SerializableHistoryBound<T>>, IComparable, IStructuralComparable
    {
        internal readonly T storedValue;
        internal readonly DateTimeOffset storedTime;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public T Value => storedValue;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset Time => storedTime;
        public SerializableHistoryBound(T value, DateTimeOffset time)
        { storedValue = value; storedTime = time; }
        public override string ToString()
            => ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<SerializableHistoryBound<T>, string>, Unit, string, string, SerializableHistoryBound<T>>("%+A"))
                .Invoke(this);
        /// <summary>
        /// Unlike the hash, ordering compares Value first and falls back to Time only on a tie, so
        /// bounds sort by value before time.
        /// </summary>
        public int CompareTo(SerializableHistoryBound<T> obj)
        {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, storedValue, obj.storedValue);
            if (result != 0) return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, storedTime, obj.storedTime);
        }
        public int CompareTo(object? obj) => CompareTo((SerializableHistoryBound<T>)obj!);
        public int CompareTo(object? obj, IComparer comp)
        {
            var other = (SerializableHistoryBound<T>)obj!;
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, storedValue, other.storedValue);
            if (result != 0) return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, storedTime, other.storedTime);
        }
        /// <summary>
        /// Time is mixed in before Value; this order differs from the comparison order but does not
        /// affect hash consistency with equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, storedTime) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, storedValue) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        public bool Equals(object? obj, IEqualityComparer comp)
            => obj is SerializableHistoryBound<T> other
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, storedValue, other.storedValue)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, storedTime, other.storedTime);
        /// <summary>
        /// Equality requires both Value and Time to match under equivalence-relation semantics.
        /// </summary>
        public bool Equals(SerializableHistoryBound<T> obj)
            => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(storedValue, obj.storedValue)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(storedTime, obj.storedTime);
        public override bool Equals(object? obj)
            => obj is SerializableHistoryBound<T> other && Equals(other);
    }
}
