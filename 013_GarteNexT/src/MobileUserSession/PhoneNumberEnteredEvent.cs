/*
 * Holds one phone-number entry as an immutable struct of three fields: the number, a value of the
 * type parameter VerificationToken stored as meta, and a timestamp. Equality, hashing and ordering
 * all read those same three fields. Ordering and equality go phoneNumber, then meta, then time.
 * Hashing folds them in the opposite order, starting with time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// A phone number was entered and a code drawn for it (meta) at time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PhoneNumberEnteredEvent<VerificationToken> : IEquatable<PhoneNumberEnteredEvent<VerificationToken>>, IStructuralEquatable, IComparable<PhoneNumberEnteredEvent<VerificationToken>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PhoneNumber _phoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PhoneNumber phoneNumber
    {
        [DebuggerNonUserCode] get => _phoneNumber;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly VerificationToken _meta;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public VerificationToken meta
    {
        [DebuggerNonUserCode] get => _meta;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset _time;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset time
    {
        [DebuggerNonUserCode] get => _time;
    }

    /// <summary>
    /// Stores the arguments as given, with no checks. A default(PhoneNumberEnteredEvent&lt;...&gt;)
    /// skips this constructor and leaves every field at its type's default.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PhoneNumberEnteredEvent<>))]
    public PhoneNumberEnteredEvent(PhoneNumber phoneNumber, VerificationToken meta, DateTimeOffset time)
    {
        this._phoneNumber = phoneNumber;
        this._meta = meta;
        this._time = time;
    }

    /// <summary>
    /// Formats the whole record through the structured %+A printing of F# core, which includes the
    /// field names.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PhoneNumberEnteredEvent<VerificationToken>, string>, Unit, string, string, PhoneNumberEnteredEvent<VerificationToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the value and goes through the comparer overload with the generic comparer of F# core,
    /// so the typed and untyped entry points order events alike.
    /// </summary>
    public int CompareTo(PhoneNumberEnteredEvent<VerificationToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null obj throws NullReferenceException and an object of another type
    /// throws InvalidCastException, instead of being ordered.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PhoneNumberEnteredEvent<VerificationToken>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (PhoneNumberEnteredEvent<VerificationToken>)obj;
        int num;
        // Example: two events with the same phone number and meta, but times 10:00 and 10:05, get
        // past both checks. The last step then returns a negative number, because only the time
        // differs.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _phoneNumber, other._phoneNumber);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _meta, other._meta);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _time, other._time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Each step adds the field's hash to num shifted left by 6 plus num shifted right by 2,
        // then adds the fixed constant, so the result depends on field order. With num at 0 both
        // shifts are 0, so this first step leaves just the constant plus the hash of time.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _meta) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _phoneNumber) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Hashes with the generic equality comparer of F# core.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Structural equality under the caller's comparer. The &amp;&amp; chain stops at the first
    /// field that differs.
    /// </summary>
    public bool Equals(PhoneNumberEnteredEvent<VerificationToken> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _phoneNumber, obj._phoneNumber)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _meta, obj._meta)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _time, obj._time);

    /// <summary>
    /// Returns false for null or any other type rather than throwing, unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is PhoneNumberEnteredEvent<VerificationToken> other && Equals(other, comp);

    /// <summary>
    /// Needs no comparer. It applies the equivalence-relation equality of F# core to each field,
    /// again stopping at the first mismatch.
    /// </summary>
    public bool Equals(PhoneNumberEnteredEvent<VerificationToken> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_phoneNumber, obj._phoneNumber)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_meta, obj._meta)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_time, obj._time);

    /// <summary>
    /// False for null or another type; otherwise the typed Equals decides.
    /// </summary>
    public override bool Equals(object obj) => obj is PhoneNumberEnteredEvent<VerificationToken> other && Equals(other);
}
