/*
 * Groups three values of unrelated types, Mb, Mc and Bound, in an immutable struct whose fields
 * are set only by the constructor. The type parameters have no constraints, so comparing, equating
 * or hashing only needs F# generic functions to handle each field. Ordering goes field by field in
 * declaration order, equality needs all three to match, and the hash mixes all three.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// The state that History.Lift2 carries from one entry of the first record to the next: the part
/// of the second record still in force (Mb), the combined record so far (Mc) and the bound that
/// joined this step to the step before.
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct HistoryPair<B, C, D> : IEquatable<HistoryPair<B, C, D>>, IStructuralEquatable, IComparable<HistoryPair<B, C, D>>, IComparable, IStructuralComparable
{
    internal readonly B mb;
    internal readonly C mc;
    internal readonly D bound;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public B Mb => mb;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public C Mc => mc;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public D Bound => bound;
    /// <summary>
    /// Stores the three values as given, with no check that they belong together.
    /// </summary>
    public HistoryPair(B mb, C mc, D bound)
    { this.mb = mb; this.mc = mc; this.bound = bound; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<HistoryPair<B, C, D>, string>, Unit, string, string, HistoryPair<B, C, D>>("%+A"))
            .Invoke(this);
    public int CompareTo(HistoryPair<B, C, D> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public int CompareTo(object obj) => CompareTo((HistoryPair<B, C, D>)obj);
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (HistoryPair<B, C, D>)obj;
        // Mb decides first; Mc is compared only when the Mb values tie, and Bound only when both
        // tie.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mb, other.mb);
        if (result != 0) return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mc, other.mc);
        if (result != 0) return result;
        // Bound is the last tie-breaker, so pairs that differ only in their bound still get a
        // strict order.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bound, other.bound);
    }
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are folded last to first: Bound enters from hash 0 as -1640531527 plus its hash,
        // then Mc and Mb each add the previous hash shifted left by 6 and right by 2.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bound) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mc) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mb) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Stops at the first field that differs, in the order Mb, Mc, Bound; null or another type
    /// gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is HistoryPair<B, C, D> other
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mb, other.mb)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mc, other.mc)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bound, other.bound);
    /// <summary>
    /// ER equality on every field, so NaN components count as equal to themselves.
    /// </summary>
    public bool Equals(HistoryPair<B, C, D> obj)
        => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mb, obj.mb)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mc, obj.mc)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bound, obj.bound);
    public override bool Equals(object obj)
        => obj is HistoryPair<B, C, D> other && Equals(other);
}
