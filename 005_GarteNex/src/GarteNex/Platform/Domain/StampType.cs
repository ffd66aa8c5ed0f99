/*
 * Pairs a value with a DateTimeOffset and gives the pair value semantics: two stamps are equal,
 * hash alike and sort by time first, then by item, all through F#'s generic comparers. The Stamp
 * module builds and maps these values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// An item together with the time it was taken at. Equality and ordering take the time first,
/// then the item.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Stamp<TItem> : IEquatable<Stamp<TItem>>, IStructuralEquatable, IComparable<Stamp<TItem>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TItem item;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode]
        get => time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TItem Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    public Stamp(DateTimeOffset time, TItem item)
    {
        this.time = time;
        this.item = item;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Stamp<TItem>, string>, Unit, string, string, Stamp<TItem>>("%+A"))
            .Invoke(this);

    public int CompareTo(Stamp<TItem> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or for any object that is not a Stamp of the same item type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Stamp<TItem>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Stamp<TItem>)obj;
        // DateTimeOffset compares instants, so 12:00+01:00 and 11:00+00:00 tie here and the item
        // decides; DateTimeOffset equality and hashing agree with this.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded last to first, each step mixing the running hash shifted both ways.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((hash << 6) + (hash >> 2)));
        // Worked through: after the item step hash = seed + hash(item); the time step adds
        // hash(time) to the seed and to that value shifted left by 6 and right by 2, the right
        // shift keeping its sign.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Stamp<TItem> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, other.time) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    /// <summary>
    /// Short-circuits, so the item is compared only when the times are equal under F#'s
    /// equivalence-relation equality.
    /// </summary>
    public bool Equals(Stamp<TItem> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is Stamp<TItem> other && Equals(other);
}
