/*
 * Holds the four parts of a pending phone check as an immutable record: the entry state it came
 * from, the number, the drawn verification value and the latest request time. Equality, ordering
 * and hashing cover all four fields; ordering walks them in declaration order, hashing folds them
 * in reverse, and every overload ends in one of the comparer-taking methods. Recording a later
 * request means building a new value, since every field is readonly.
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
/// A code sent to PhoneNumber awaits its check. Meta is what the code was drawn as (unit where it
/// is hidden, as on the phone); Time is when the latest code was requested.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct VerificationState<VerificationToken> : IEquatable<VerificationState<VerificationToken>>, IStructuralEquatable, IComparable<VerificationState<VerificationToken>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The entry state this check started from; its own type decides how it compares and hashes
    /// here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PhoneNumberEntryState phoneNumberEntry;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PhoneNumberEntryState PhoneNumberEntry
    {
        [DebuggerNonUserCode] get => phoneNumberEntry;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PhoneNumber phoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public PhoneNumber PhoneNumber
    {
        [DebuggerNonUserCode] get => phoneNumber;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly VerificationToken meta;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public VerificationToken Meta
    {
        [DebuggerNonUserCode] get => meta;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Takes the four fields positionally with no validation, so phoneNumber is not checked against
    /// phoneNumberEntry here.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VerificationState<>))]
    public VerificationState(PhoneNumberEntryState phoneNumberEntry, PhoneNumber phoneNumber, VerificationToken meta, DateTimeOffset time)
    {
        this.phoneNumberEntry = phoneNumberEntry;
        this.phoneNumber = phoneNumber;
        this.meta = meta;
        this.time = time;
    }

    /// <summary>
    /// F# %+A formatting prints every field with its name, the phone number included.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VerificationState<VerificationToken>, string>, Unit, string, string, VerificationState<VerificationToken>>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer so typed and structural ordering agree.
    /// </summary>
    public int CompareTo(VerificationState<VerificationToken> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null obj or a boxed value of another type makes the unboxing throw.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((VerificationState<VerificationToken>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (VerificationState<VerificationToken>)obj;
        int num;
        // Entry state decides first; when it differs, the number and later fields are never
        // compared.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, phoneNumberEntry, other.phoneNumberEntry);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, phoneNumber, other.phoneNumber);
        if (num != 0) return num;
        // Meta is compared only when entry state and number both tie.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, meta, other.meta);
        if (num != 0) return num;
        // Last tiebreaker: time by UTC instant, so equal instants under different offsets give 0.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Hashing starts from the last field, time; at num 0 the shifts add nothing, so this step
        // is -1640531527 plus the time's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, meta) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, phoneNumber) + ((num << 6) + (num >> 2)));
        // By this fourth round each earlier result has been shifted and re-added, so equal field
        // hashes in different positions still tend to give different totals.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, phoneNumberEntry) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first field that differs, checked in declaration order.
    /// </summary>
    public bool Equals(VerificationState<VerificationToken> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, phoneNumberEntry, obj.phoneNumberEntry)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, phoneNumber, obj.phoneNumber)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, meta, obj.meta)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is VerificationState<VerificationToken> other && Equals(other, comp);

    /// <summary>
    /// The same four checks with F# equivalence-relation equality instead of a passed-in comparer.
    /// </summary>
    public bool Equals(VerificationState<VerificationToken> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(phoneNumberEntry, obj.phoneNumberEntry)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(phoneNumber, obj.phoneNumber)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(meta, obj.meta)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// False for null or a value of another type.
    /// </summary>
    public override bool Equals(object obj) => obj is VerificationState<VerificationToken> other && Equals(other);
}
