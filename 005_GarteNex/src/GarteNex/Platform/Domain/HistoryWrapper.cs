/*
 * A one-field immutable record that wraps a value so it can be passed on as a single result. Its
 * equality, hashing, ordering and text all come from the wrapped value alone. Comparison and
 * equality hand the field to F# generic primitives, so the wrapper orders and matches exactly as
 * its field does.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// The result that History.Bind carries from one outer entry to the next: the joined record so far.
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct HistoryWrapper<T> : IEquatable<HistoryWrapper<T>>, IStructuralEquatable, IComparable<HistoryWrapper<T>>, IComparable, IStructuralComparable
{
    internal readonly T mb;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T Mb => mb;
    public HistoryWrapper(T mb)
    { this.mb = mb; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<HistoryWrapper<T>, string>, Unit, string, string, HistoryWrapper<T>>("%+A"))
            .Invoke(this);
    public int CompareTo(HistoryWrapper<T> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public int CompareTo(object obj) => CompareTo((HistoryWrapper<T>)obj);
    /// <summary>
    /// The cast unboxes obj, so passing null or a value of another type throws instead of returning
    /// an ordering.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
        => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mb, ((HistoryWrapper<T>)obj).mb);
    /// <summary>
    /// The hash is the field's hash plus a fixed offset, so equal fields give equal hashes. There
    /// is no shift mixing here, since only one field is folded in.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
        => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mb);
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is HistoryWrapper<T> other
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mb, other.mb);
    /// <summary>
    /// Uses F#'s equivalence-relation equality, under which a floating NaN inside the field equals
    /// itself.
    /// </summary>
    public bool Equals(HistoryWrapper<T> obj)
        => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mb, obj.mb);
    public override bool Equals(object obj)
        => obj is HistoryWrapper<T> other && Equals(other);
}
