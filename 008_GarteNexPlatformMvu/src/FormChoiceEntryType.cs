/*
 * Holds one single-choice form field split into four fields: the options before the selection, the
 * selected option, the options after it, and the validation result. It gives the field F#
 * structural equality, hashing and ordering over those four fields. The selected option is a
 * value, not a position, so the display order comes from reading the lists and the selection
 * together. All comparison and equality overloads reduce to the comparer-taking forms, which walk
 * the fields in declaration order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A single-choice form field as the screen shows it: the options before the selected one, the
/// selected one and the options after it, in display order, and the result of validating the
/// selection.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FormChoiceEntry<TKey, TValue, TError, TResult> : IEquatable<FormChoiceEntry<TKey, TValue, TError, TResult>>, IStructuralEquatable, IComparable<FormChoiceEntry<TKey, TValue, TError, TResult>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<Identified<TKey, TValue>> optionsBefore;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Identified<TKey, TValue> optionSelected;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<Identified<TKey, TValue>> optionsAfter;

    /// <summary>
    /// Checked last in equality, so two entries showing the same options with the same selection
    /// still differ when their validation differs.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ValidationResult<TError, TResult> validationResult;

    /// <summary>
    /// Stores the four values as given; no check is made here between the lists and the selected
    /// option.
    /// </summary>
    public FormChoiceEntry(FSharpList<Identified<TKey, TValue>> optionsBefore, Identified<TKey, TValue> optionSelected, FSharpList<Identified<TKey, TValue>> optionsAfter, ValidationResult<TError, TResult> validationResult)
    {
        this.optionsBefore = optionsBefore;
        this.optionSelected = optionSelected;
        this.optionsAfter = optionsAfter;
        this.validationResult = validationResult;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<Identified<TKey, TValue>> OptionsBefore => optionsBefore;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Identified<TKey, TValue> OptionSelected => optionSelected;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<Identified<TKey, TValue>> OptionsAfter => optionsAfter;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ValidationResult<TError, TResult> ValidationResult => validationResult;

    public int CompareTo(FormChoiceEntry<TKey, TValue, TError, TResult> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((FormChoiceEntry<TKey, TValue, TError, TResult>)obj);

    /// <summary>
    /// A null argument casts to null and compares as 1. An argument of another type throws
    /// InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => this.CompareTo((FormChoiceEntry<TKey, TValue, TError, TResult>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(FormChoiceEntry<TKey, TValue, TError, TResult> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // optionsBefore decides first. F# lists compare element by element, and a list that is a
        // prefix of the other sorts first. So when the leading items are equal, an entry whose
        // selection sits earlier sorts first. Example: before-lists [] and [a] put [] first,
        // whatever is selected.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, optionsBefore, obj.optionsBefore);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, optionSelected, obj.optionSelected);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, optionsAfter, obj.optionsAfter);
        if (result != 0)
        {
            return result;
        }
        // validationResult decides only when the options and the selection all tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, validationResult, obj.validationResult);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are mixed in reverse declaration order, validationResult first and optionsBefore
        // last. Each step shifts the running hash left 6 and right 2, then adds the field hash and
        // the constant. Moving an option across the selection changes which field it is hashed
        // under.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, validationResult) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, optionsAfter) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, optionSelected) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, optionsBefore) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first unequal field in declaration order; the given comparer decides each
    /// field.
    /// </summary>
    public bool Equals(FormChoiceEntry<TKey, TValue, TError, TResult> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, optionsBefore, obj.optionsBefore)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, optionSelected, obj.optionSelected)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, optionsAfter, obj.optionsAfter)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, validationResult, obj.validationResult);

    public bool Equals(object obj, IEqualityComparer comp) => obj is FormChoiceEntry<TKey, TValue, TError, TResult> other && this.Equals(other, comp);

    /// <summary>
    /// Uses F# generic equality on each field without an outside comparer, again stopping at the
    /// first difference.
    /// </summary>
    public bool Equals(FormChoiceEntry<TKey, TValue, TError, TResult> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(optionsBefore, obj.optionsBefore)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(optionSelected, obj.optionSelected)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(optionsAfter, obj.optionsAfter)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(validationResult, obj.validationResult);

    /// <summary>
    /// Null or another type gives false rather than throwing, unlike CompareTo(object).
    /// </summary>
    public override bool Equals(object obj) => obj is FormChoiceEntry<TKey, TValue, TError, TResult> other && this.Equals(other);
}
