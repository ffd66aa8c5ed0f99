/*
 * An immutable F# record holding what the verification-code form shows: the phone number the code
 * was sent to, plus the status of three commands that clear that number, fetch a new code and
 * check the code. The constructor sets each field once, and read-only properties expose them.
 * Equality, hashing and ordering are structural over all four fields and are delegated to
 * FSharp.Core's LanguagePrimitives helpers. Comparison walks the fields in declaration order,
 * while the hash folds them in reverse order. Two views that are Equal always hash alike, because
 * both use the same comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

/// <summary>
/// The code form: the number the code was sent to, and the state of clearing that number, of
/// asking for a new code and of checking the code.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for PhoneNumber. It is the first field that CompareTo and Equals look at, so a
    /// phone-number difference decides the ordering before any status does.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Shared.PhoneNumber phoneNumber;

    /// <summary>
    /// Status of the clear-number command, typed by its request and a string. It is compared and
    /// tested for equality second.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string> clearPhoneNumberStatus;

    /// <summary>
    /// Status of the new-code command, typed by its request and a string. It is compared and tested
    /// for equality third.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string> refreshVerificationTokenStatus;

    /// <summary>
    /// Status of the code check, typed by its request and a string. It is compared and tested for
    /// equality last but is hashed first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string> verifyStatus;

    /// <summary>
    /// The constructor stores the arguments exactly as given, with no null or range checks. Any
    /// value passed here reaches the equality, hash and comparison helpers unchanged.
    /// </summary>
    public View(global::GarteNex.Shared.PhoneNumber phoneNumber, global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string> clearPhoneNumberStatus, global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string> refreshVerificationTokenStatus, global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string> verifyStatus)
    {
        this.phoneNumber = phoneNumber;
        this.clearPhoneNumberStatus = clearPhoneNumberStatus;
        this.refreshVerificationTokenStatus = refreshVerificationTokenStatus;
        this.verifyStatus = verifyStatus;
    }

    /// <summary>
    /// The index in CompilationMapping gives each property's position among the record fields. F#
    /// reflection and printing use it to list the fields in order 0 to 3.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Shared.PhoneNumber PhoneNumber => phoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string> ClearPhoneNumberStatus => clearPhoneNumberStatus;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string> RefreshVerificationTokenStatus => refreshVerificationTokenStatus;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string> VerifyStatus => verifyStatus;

    /// <summary>
    /// Formats the whole record with the structured %+A printer. The format object is built again
    /// on every call, so this is not meant for hot paths.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// The typed comparison uses GenericComparer, the default structural comparer, so nested fields
    /// are ordered by their own F# comparison.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException when obj is not a View. A null obj casts to null and
    /// ends up returning 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    /// <summary>
    /// Same cast rule as above, but the caller's comparer is passed to each field comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // Any instance sorts after null, so comparing against null gives 1 and never throws.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // The phone number decides first. For example, if the two numbers differ, the status
        // fields are never compared.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Shared.PhoneNumber>(comp, phoneNumber, obj.phoneNumber);
        if (result != 0)
        {
            return result;
        }
        // Reached only when the phone numbers tie. The clear-number statuses then decide.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>>(comp, clearPhoneNumberStatus, obj.clearPhoneNumberStatus);
        if (result != 0)
        {
            return result;
        }
        // Reached only when the phone numbers and the clear statuses both tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>>(comp, refreshVerificationTokenStatus, obj.refreshVerificationTokenStatus);
        if (result != 0)
        {
            return result;
        }
        // The verify statuses' result is returned as it is, so 0 here means all four fields tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>>(comp, verifyStatus, obj.verifyStatus);
    }

    /// <summary>
    /// Mixes the field hashes in reverse declaration order, starting from 0. Each step computes
    /// -1640531527 + fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2). For example, if
    /// verifyStatus hashes to 5, the first step gives -1640531522, and the next field mixes in
    /// shifted copies of that value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>>(comp, verifyStatus) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>>(comp, refreshVerificationTokenStatus) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>>(comp, clearPhoneNumberStatus) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Shared.PhoneNumber>(comp, phoneNumber) + ((hash << 6) + (hash >> 2)));
        // The final mix after phoneNumber is returned. Reordering these steps changes every hash
        // value but not which views are equal.
        return hash;
    }

    /// <summary>
    /// The parameterless hash uses GenericEqualityComparer so that it agrees with Equals(object).
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the fields in declaration order and stops at the first mismatch. A null obj gives
    /// false before any field is touched.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Shared.PhoneNumber>(comp, phoneNumber, obj.phoneNumber)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>>(comp, clearPhoneNumberStatus, obj.clearPhoneNumberStatus)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>>(comp, refreshVerificationTokenStatus, obj.refreshVerificationTokenStatus)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>>(comp, verifyStatus, obj.verifyStatus);

    /// <summary>
    /// Anything that is not a View, including null, is unequal, and no exception is thrown.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses the ER equality helpers with no comparer argument. Each field is compared with F#'s
    /// default structural equality, in the same order as above.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Shared.PhoneNumber>(phoneNumber, obj.phoneNumber)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>>(clearPhoneNumberStatus, obj.clearPhoneNumberStatus)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>>(refreshVerificationTokenStatus, obj.refreshVerificationTokenStatus)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Mvu.CommandStatus<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>>(verifyStatus, obj.verifyStatus);

    /// <summary>
    /// Routes untyped equality to the typed overload, so both give the same answer for a View
    /// argument.
    /// </summary>
    public override bool Equals(object obj) => obj is View other && Equals(other);
}
