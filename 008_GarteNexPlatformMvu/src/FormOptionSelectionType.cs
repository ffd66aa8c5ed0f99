/*
 * Holds one choice of a multiple-choice field as an immutable pair of a selected flag and a value,
 * with structural equality, hashing and ordering over both fields. The overloads without a
 * comparer pass the FSharp.Core default to the comparer-taking ones, so every path ends in the
 * same field-by-field logic.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// One option of a multiple-choice field: whether it is selected, and its value. The module code
/// reads the fields as jy and jz.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FormOptionSelection<T> : IEquatable<FormOptionSelection<T>>, IStructuralEquatable, IComparable<FormOptionSelection<T>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool jy;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T jz;

    public FormOptionSelection(bool isSelected, T value)
    {
        this.jy = isSelected;
        this.jz = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool IsSelected => jy;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T Value => jz;

    /// <summary>
    /// Uses the FSharp.Core generic comparer; this overload and both object overloads all end in
    /// the private comparer-taking method.
    /// </summary>
    public int CompareTo(FormOptionSelection<T> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument passes the cast and yields 1, but an object of another type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((FormOptionSelection<T>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((FormOptionSelection<T>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(FormOptionSelection<T> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // The flag decides first, and false orders before true, so an unselected option sorts
        // before a selected one whatever their values.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, jy, obj.jy);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, jz, obj.jz);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are folded in reverse order, value first. Starting from zero, the first step
        // gives the constant plus the value's hash. The second step adds the flag's hash to that
        // result shifted left six bits and right two bits, so swapping the two field hashes
        // changes the result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, jz) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, jy) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(FormOptionSelection<T> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, jy, obj.jy)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, jz, obj.jz);

    public bool Equals(object obj, IEqualityComparer comp) => obj is FormOptionSelection<T> other && this.Equals(other, comp);

    /// <summary>
    /// Uses the equivalence-relation form of FSharp.Core equality, under which a floating NaN
    /// equals itself; the comparer-taking overload defers to whatever comparer it is given.
    /// </summary>
    public bool Equals(FormOptionSelection<T> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(jy, obj.jy)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(jz, obj.jz);

    public override bool Equals(object obj) => obj is FormOptionSelection<T> other && this.Equals(other);
}
