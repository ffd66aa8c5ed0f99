/*
 * Describes one entry of a history as an immutable struct: the value it holds and an optional
 * bound back to the earlier part, whose type T is left open. An entry whose bound is ValueNone is
 * the oldest one. Ordering puts the bound before the value, and equality and hashing cover both.
 */
namespace GarteNex.Platform.Domain;
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// One step of a history: the value it holds and, unless it is the oldest entry, the bound that
/// links it to what came before. T is the shape of that earlier part (a History, or the result of
/// folding it).
/// </summary>
[Serializable]
[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct HistoryF<T, A> : IEquatable<HistoryF<T, A>>, IStructuralEquatable, IComparable<HistoryF<T, A>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ValueNone marks the oldest entry; otherwise the bound leads to the earlier part of type T.
    /// </summary>
    internal readonly FSharpValueOption<HistoryBound<T>> xm;
    internal readonly A xn;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<HistoryBound<T>> HistoryBound => xm;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public A Value => xn;
    public HistoryF(FSharpValueOption<HistoryBound<T>> historyBound, A value)
    { xm = historyBound; xn = value; }
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<HistoryF<T, A>, string>, Unit, string, string, HistoryF<T, A>>("%+A"))
            .Invoke(this);
    public int CompareTo(HistoryF<T, A> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
    public int CompareTo(object obj) => CompareTo((HistoryF<T, A>)obj);
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (HistoryF<T, A>)obj;
        // Compares the bounds through the value option's structural comparison with the given
        // comparer; an entry with a bound and one without already differ here, so their values are
        // never compared.
        int result = xm.CompareTo((object)other.xm, comp);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xn, other.xn);
    }
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The value is folded first from hash 0, giving -1640531527 plus its hash; the bound comes
        // next and, for T = History<A>, its hash covers every earlier entry.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, xn) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (xm.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// The bound is tested first, for a History recursively through each earlier entry, and the
    /// value only when the bounds match.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is HistoryF<T, A> other
        && xm.Equals((object)other.xm, comp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, xn, other.xn);
    /// <summary>
    /// ER equality on both fields, so NaN values compare equal to themselves.
    /// </summary>
    public bool Equals(HistoryF<T, A> obj)
        => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(xm, obj.xm)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(xn, obj.xn);
    public override bool Equals(object obj)
        => obj is HistoryF<T, A> other && Equals(other);
}
