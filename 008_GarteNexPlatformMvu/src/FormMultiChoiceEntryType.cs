/*
 * Holds a multiple-choice form field as one ordered list of identified options, each carrying its
 * own selection state, together with the validation result. It gives the field F# structural
 * equality, hashing and ordering over those two fields. Unlike the single-choice entry, which
 * splits options around one selected value, the selection here lives inside each option. All
 * comparison and equality overloads reduce to the comparer-taking forms.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A multiple-choice form field as the screen shows it: every option in display order marked as
/// selected or not, and the result of validating the selection.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FormMultiChoiceEntry<TKey, TValue, TError, TResult> : IEquatable<FormMultiChoiceEntry<TKey, TValue, TError, TResult>>, IStructuralEquatable, IComparable<FormMultiChoiceEntry<TKey, TValue, TError, TResult>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<Identified<TKey, FormOptionSelection<TValue>>> options;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ValidationResult<TError, TResult> validationResult;

    /// <summary>
    /// Stores the list and the result as given; no check is made here on keys or selection states.
    /// </summary>
    public FormMultiChoiceEntry(FSharpList<Identified<TKey, FormOptionSelection<TValue>>> options, ValidationResult<TError, TResult> validationResult)
    {
        this.options = options;
        this.validationResult = validationResult;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<Identified<TKey, FormOptionSelection<TValue>>> Options => options;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ValidationResult<TError, TResult> ValidationResult => validationResult;

    public int CompareTo(FormMultiChoiceEntry<TKey, TValue, TError, TResult> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((FormMultiChoiceEntry<TKey, TValue, TError, TResult>)obj);

    /// <summary>
    /// A null argument casts to null and compares as 1. An argument of another type throws
    /// InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => this.CompareTo((FormMultiChoiceEntry<TKey, TValue, TError, TResult>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(FormMultiChoiceEntry<TKey, TValue, TError, TResult> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // The option lists compare element by element, so the first option that differs in display
        // order decides. A list that is a prefix of the other sorts first.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, options, obj.options);
        if (result != 0)
        {
            return result;
        }
        // The validation result counts only when the option lists tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, validationResult, obj.validationResult);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // validationResult is mixed in first and options last. Each step shifts the running hash
        // left 6 and right 2, then adds the field hash and the constant. This matches the fields
        // Equals checks, so equal entries hash alike.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, validationResult) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, options) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks options before validationResult and stops at the first difference; the given comparer
    /// decides each field.
    /// </summary>
    public bool Equals(FormMultiChoiceEntry<TKey, TValue, TError, TResult> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, options, obj.options)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, validationResult, obj.validationResult);

    public bool Equals(object obj, IEqualityComparer comp) => obj is FormMultiChoiceEntry<TKey, TValue, TError, TResult> other && this.Equals(other, comp);

    /// <summary>
    /// Uses F# generic equality on each field directly, without an outside comparer.
    /// </summary>
    public bool Equals(FormMultiChoiceEntry<TKey, TValue, TError, TResult> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(options, obj.options)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(validationResult, obj.validationResult);

    /// <summary>
    /// Null or another type gives false rather than throwing, unlike CompareTo(object).
    /// </summary>
    public override bool Equals(object obj) => obj is FormMultiChoiceEntry<TKey, TValue, TError, TResult> other && this.Equals(other);
}
