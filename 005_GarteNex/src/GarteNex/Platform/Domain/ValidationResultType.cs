/*
 * Defines a one-field F# record whose field is a Result of either the value or a list of errors,
 * with structural equality, ordering, hashing and printf-based text. The field is declared in the
 * abstract base and set once through its constructor, and every comparison, hash and equality
 * member of the record reads that inherited field. Comparison and equality go through F#
 * LanguagePrimitives, so their results follow F#'s generic rules for Result and list.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The outcome of validating a form value: the value, or every error found. A record of one field;
/// the forms read the field as ValidationResult.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ValidationResult<TError, TResult> : ValidationResultField<TError, TResult>, IEquatable<ValidationResult<TError, TResult>>, IStructuralEquatable, IComparable<ValidationResult<TError, TResult>>, IComparable, IStructuralComparable
{
    public ValidationResult(FSharpResult<TResult, FSharpList<TError>> validationResult) : base(validationResult)
    {
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute; the nq flag drops the quotes around the returned text,
    /// and %+0.8A prints the record through F# structured formatting.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ValidationResult<TError, TResult>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ValidationResult<TError, TResult>, string>, Unit, string, string, ValidationResult<TError, TResult>>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Casts to object and uses F#'s generic comparer, so a null argument returns 1, placing this
    /// record after null.
    /// </summary>
    public int CompareTo(ValidationResult<TError, TResult> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument of another type makes the cast throw InvalidCastException; two records
    /// compare by their Result fields.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        obj is null ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, validationResult, ((ValidationResult<TError, TResult>)obj).validationResult);

    /// <summary>
    /// Both shift terms evaluate to zero, so the hash is the constant plus the field's structural
    /// hash; for example, a field hash of 10 gives -1640531517.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, validationResult) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null or any other type yields false before the comparer is consulted.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ValidationResult<TError, TResult> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, validationResult, other.validationResult);

    /// <summary>
    /// Uses F#'s ER equality, under which a float NaN inside the value equals itself.
    /// </summary>
    public bool Equals(ValidationResult<TError, TResult> obj) =>
        obj is not null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(validationResult, obj.validationResult);

    public override bool Equals(object obj) => obj is ValidationResult<TError, TResult> other && Equals(other);
}

/// <summary>
/// Holds the one field of ValidationResult under its own name. C# lets no member of a type bear the
/// type's name, so the field is declared here and inherited.
/// </summary>
[Serializable]
public abstract class ValidationResultField<TError, TResult>
{
    /// <summary>
    /// Hidden from the debugger so the field appears only once, through the ValidationResult
    /// property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<TResult, FSharpList<TError>> validationResult;

    private protected ValidationResultField(FSharpResult<TResult, FSharpList<TError>> validationResult)
    {
        this.validationResult = validationResult;
    }

    /// <summary>
    /// Field index 0 marks this property as the record's first field for F# reflection.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpResult<TResult, FSharpList<TError>> ValidationResult
    {
        [DebuggerNonUserCode]
        get => validationResult;
    }
}
