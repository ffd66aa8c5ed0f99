/*
 * Pairs a time-like value of open type T with an entry value of type A in an immutable struct.
 * Ordering checks the time field first and the value only on a tie, equality needs both to match,
 * and the hash folds the value in before the time. All three go through F# generic functions, so T
 * and A need no constraints.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// A bound's time with the value of the entry it leads to, kept on the list that History.FoldRightTailRec builds while it walks back to the oldest entry.
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct HistoryTail<T, A> : IEquatable<HistoryTail<T, A>>, IStructuralEquatable, IComparable<HistoryTail<T, A>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Of open type T, so it need not be a DateTimeOffset; F# generic comparison decides its order.
    /// </summary>
    internal readonly T historyBoundTime;
    internal readonly A historyFValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T HistoryBoundTime => historyBoundTime;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public A HistoryFValue => historyFValue;
    /// <summary>
    /// Stores both arguments without checks.
    /// </summary>
    public HistoryTail(T historyBoundTime, A historyFValue)
    { this.historyBoundTime = historyBoundTime; this.historyFValue = historyFValue; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<HistoryTail<T, A>, string>, Unit, string, string, HistoryTail<T, A>>("%+A"))
            .Invoke(this);
    public int CompareTo(HistoryTail<T, A> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public int CompareTo(object obj) => CompareTo((HistoryTail<T, A>)obj);
    /// <summary>
    /// Unboxes without a type test, so another type or null throws.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (HistoryTail<T, A>)obj;
        // When T is DateTimeOffset, generic comparison orders by instant, so equal instants under
        // different offsets tie and the value decides.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, historyBoundTime, other.historyBoundTime);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, historyFValue, other.historyFValue);
    }
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // From hash 0 this step gives -1640531527 plus the value's hash; that result h then adds
        // (h << 6) + (h >> 2) in the step with the time's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, historyFValue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, historyBoundTime) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Gives false for null or another type; the value is tested only when the time fields match.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is HistoryTail<T, A> other
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, historyBoundTime, other.historyBoundTime)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, historyFValue, other.historyFValue);
    /// <summary>
    /// ER equality on both fields, so a NaN field equals itself.
    /// </summary>
    public bool Equals(HistoryTail<T, A> obj)
        => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(historyBoundTime, obj.historyBoundTime)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(historyFValue, obj.historyFValue);
    /// <summary>
    /// Sends boxed comparisons to the typed Equals.
    /// </summary>
    public override bool Equals(object obj)
        => obj is HistoryTail<T, A> other && Equals(other);
}
