/*
 * Pairs a time of any type with a value and gives the pair structural equality, hashing and
 * ordering through F#'s generic comparers: time first, then value, as in Stamp, but with the time
 * type left open.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// A value with the time it took effect, kept on the list that History.UnfoldTailRec builds before it links the entries.
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TimedValue<T, A> : IEquatable<TimedValue<T, A>>, IStructuralEquatable, IComparable<TimedValue<T, A>>, IComparable, IStructuralComparable
{
    internal readonly T time;
    internal readonly A value;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T Time => time;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public A Value => value;
    public TimedValue(T time, A value)
    { this.time = time; this.value = value; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<TimedValue<T, A>, string>, Unit, string, string, TimedValue<T, A>>("%+A"))
            .Invoke(this);
    /// <summary>
    /// Passing the struct to the object parameter boxes it, and the comparer overload unboxes it
    /// again.
    /// </summary>
    public int CompareTo(TimedValue<T, A> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public int CompareTo(object obj) => CompareTo((TimedValue<T, A>)obj);
    /// <summary>
    /// Only a tie on time lets the value decide, so a list of these sorted by this order runs in
    /// time order, with equal times ordered by value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (TimedValue<T, A>)obj;
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, other.value);
    }
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        // Folded value first, then time, as in Stamp: hash = seed + hash(value), then seed +
        // hash(time) + (hash << 6) + (hash >> 2).
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is TimedValue<T, A> other
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, other.time)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, other.value);
    /// <summary>
    /// The value is compared only when the times are equal under F#'s equivalence-relation
    /// equality.
    /// </summary>
    public bool Equals(TimedValue<T, A> obj)
        => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value);
    public override bool Equals(object obj)
        => obj is TimedValue<T, A> other && Equals(other);
}
