/*
 * Pairs a form field's current value with the outcome of validating it, as one immutable record
 * with structural equality, ordering and hashing over both parts. The value decides comparisons
 * before the validation result. Every overload routes through the comparer-taking methods, with
 * the FSharp.Core default comparers supplied when none is given.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A single-value form field as the screen shows it: the value entered, or the initial one, and
/// the result of validating it.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FormValueEntry<TValue, TError, TResult> : IEquatable<FormValueEntry<TValue, TError, TResult>>, IStructuralEquatable, IComparable<FormValueEntry<TValue, TError, TResult>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TValue value;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ValidationResult<TError, TResult> validationResult;

    /// <summary>
    /// Both arguments are stored as given, without checking that the validation result was produced
    /// from this value.
    /// </summary>
    public FormValueEntry(TValue value, ValidationResult<TError, TResult> validationResult)
    {
        this.value = value;
        this.validationResult = validationResult;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TValue Value => value;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ValidationResult<TError, TResult> ValidationResult => validationResult;

    public int CompareTo(FormValueEntry<TValue, TError, TResult> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((FormValueEntry<TValue, TError, TResult>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((FormValueEntry<TValue, TError, TResult>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(FormValueEntry<TValue, TError, TResult> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // Entries with different values order by value alone, so an entry holding an error and one
        // holding a success compare by their values unless those tie.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, obj.value);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, validationResult, obj.validationResult);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Hashing runs in reverse of field order: the validation result is hashed first. The
        // value's hash is then added to the constant and to that running hash shifted left six and
        // right two bits, so the value's hash is the one that enters unshifted.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, validationResult) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(FormValueEntry<TValue, TError, TResult> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, obj.value)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, validationResult, obj.validationResult);

    /// <summary>
    /// Returns false for null or for an object of any other type instead of throwing, unlike the
    /// object overloads of CompareTo.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is FormValueEntry<TValue, TError, TResult> other && this.Equals(other, comp);

    /// <summary>
    /// Compares with FSharp.Core's equivalence-relation equality, in which a NaN inside either
    /// field counts as equal to itself.
    /// </summary>
    public bool Equals(FormValueEntry<TValue, TError, TResult> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(validationResult, obj.validationResult);

    public override bool Equals(object obj) => obj is FormValueEntry<TValue, TError, TResult> other && this.Equals(other);
}
