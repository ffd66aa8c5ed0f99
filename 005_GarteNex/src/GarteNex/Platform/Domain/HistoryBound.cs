/*
 * Holds the link from one history entry to the record before it, along with the time the entry
 * took over, as an immutable struct. Ordering tests the earlier record first and the time only on
 * a tie, while equality needs both to match. The time is always handled by DateTimeOffset's own
 * methods and the record by F# generic functions.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// The link of a history entry to the record before it: that earlier record and the time at which
/// this entry took over from it.
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct HistoryBound<T> : IEquatable<HistoryBound<T>>, IStructuralEquatable, IComparable<HistoryBound<T>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backs History; with T = History&lt;A&gt;, comparing or hashing it walks the whole earlier
    /// record.
    /// </summary>
    internal readonly T xo;
    internal readonly DateTimeOffset xp;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T History => xo;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time => xp;
    public HistoryBound(T history, DateTimeOffset time)
    { xo = history; xp = time; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<HistoryBound<T>, string>, Unit, string, string, HistoryBound<T>>("%+A"))
            .Invoke(this);
    public int CompareTo(HistoryBound<T> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public int CompareTo(object obj) => CompareTo((HistoryBound<T>)obj);
    /// <summary>
    /// Uses the comparer only for the record; the time ignores it.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (HistoryBound<T>)obj;
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xo, other.xo);
        if (result != 0) return result;
        // DateTimeOffset.CompareTo orders by instant, so 10:00 +02:00 and 08:00 +00:00 compare
        // equal here.
        return xp.CompareTo(other.xp);
    }
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The time is folded first from hash 0, giving -1640531527 plus its hash, and the record
        // second.
        hash = -1640531527 + (xp.GetHashCode() + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, xo) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Gives false for null or another type; the time is checked only after the records match.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is HistoryBound<T> other
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, xo, other.xo)
        && xp.Equals(other.xp);
    /// <summary>
    /// Times are equal by instant, which matches CompareTo and DateTimeOffset's hash, so equal
    /// bounds hash alike.
    /// </summary>
    public bool Equals(HistoryBound<T> obj)
        => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(xo, obj.xo)
        && xp.Equals(obj.xp);
    public override bool Equals(object obj)
        => obj is HistoryBound<T> other && Equals(other);
}
