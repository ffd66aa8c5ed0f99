/*
 * Defines four immutable value records named for the trying, ringing, success and failure stages
 * of a transfer. Each record holds a session id and a timestamp, and the failure record also holds
 * a reason text and a numeric code. Each struct supplies its own structural equality, hashing and
 * ordering, walking its fields in a fixed order, so instances compare by value and can serve as
 * dictionary keys, set members or sort inputs. ToString prints every field through F# structured
 * formatting. No state is shared between the types, and each value is complete once constructed.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Value record of a session id and a time. Two instances are equal only when both fields match,
/// and default(TransferTryingEvent) is a usable value with SessionId 0 and the default
/// DateTimeOffset.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TransferTryingEvent :
    IEquatable<TransferTryingEvent>, IStructuralEquatable,
    IComparable<TransferTryingEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Keeps this struct's fields and properties when the app is trimmed, because the %+A
    /// formatting in ToString reads them through reflection.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(TransferTryingEvent))]
    public TransferTryingEvent(int sessionId, DateTimeOffset time)
    {
        SessionId = sessionId;
        Time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)] public int SessionId { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)] public DateTimeOffset Time { get; }

    /// <summary>
    /// %+A prints the record with its field names, so the output shows SessionId and Time with
    /// their values rather than only the type name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<TransferTryingEvent, string>, Unit, string, string, TransferTryingEvent>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Orders by SessionId first and uses Time only to break a tie, so session 3 sorts before
    /// session 5 whatever their times. comp is passed only to the Time comparison.
    /// </summary>
    private int Compare(TransferTryingEvent other, IComparer comp)
    {
        int result = SessionId.CompareTo(other.SessionId);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
    }

    public int CompareTo(TransferTryingEvent obj) => Compare(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes without a type test. A boxed value of another type throws InvalidCastException and
    /// null throws NullReferenceException, whereas Equals(object) returns false in those cases.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TransferTryingEvent)obj);

    public int CompareTo(object obj, IComparer comp) => Compare((TransferTryingEvent)obj, comp);

    /// <summary>
    /// Folds the fields from last to first into one int. Starting from 0, a Time hash h gives
    /// -1640531527 + h. SessionId is then added to the constant plus (h &lt;&lt; 6) + (h &gt;&gt;
    /// 2). In the default unchecked context, overflow wraps, so any field values produce a hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (SessionId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Routes through the comparer overload, so the parameterless hash combines the fields exactly
    /// as the comparer-based hash does.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the int field before Time, so a mismatched session id skips the Time comparison.
    /// </summary>
    public bool Equals(TransferTryingEvent obj, IEqualityComparer comp) =>
        SessionId == obj.SessionId &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);

    /// <summary>
    /// Returns false for null or for any other type instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is TransferTryingEvent other && Equals(other, comp);

    /// <summary>
    /// Makes the same field checks as the comparer overload but uses the library's default equality
    /// for Time. IEquatable consumers such as Dictionary and HashSet take this path.
    /// </summary>
    public bool Equals(TransferTryingEvent obj) =>
        SessionId == obj.SessionId &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);

    public override bool Equals(object obj) =>
        obj is TransferTryingEvent other && Equals(other);
}

/// <summary>
/// Has the same fields and semantics as TransferTryingEvent. A trying event and a ringing event
/// with identical fields are still never equal, because each Equals(object) tests for its own
/// struct type.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TransferRingingEvent :
    IEquatable<TransferRingingEvent>, IStructuralEquatable,
    IComparable<TransferRingingEvent>, IComparable, IStructuralComparable
{
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(TransferRingingEvent))]
    public TransferRingingEvent(int sessionId, DateTimeOffset time)
    {
        SessionId = sessionId;
        Time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)] public int SessionId { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)] public DateTimeOffset Time { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<TransferRingingEvent, string>, Unit, string, string, TransferRingingEvent>("%+A"))
            .Invoke(this);

    /// <summary>
    /// The session id decides first and Time breaks ties. For example, (7, 10:00) sorts before (7,
    /// 10:05) but after (6, 11:00).
    /// </summary>
    private int Compare(TransferRingingEvent other, IComparer comp)
    {
        int result = SessionId.CompareTo(other.SessionId);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
    }

    public int CompareTo(TransferRingingEvent obj) => Compare(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Any argument that is not a TransferRingingEvent, including null, throws rather than
    /// returning a sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TransferRingingEvent)obj);

    public int CompareTo(object obj, IComparer comp) => Compare((TransferRingingEvent)obj, comp);

    /// <summary>
    /// Uses the same fold as the other records: Time's hash first, then SessionId mixed into the
    /// shifted running value. Reordering the steps would give different hashes for the same fields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (SessionId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TransferRingingEvent obj, IEqualityComparer comp) =>
        SessionId == obj.SessionId &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is TransferRingingEvent other && Equals(other, comp);

    public bool Equals(TransferRingingEvent obj) =>
        SessionId == obj.SessionId &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);

    public override bool Equals(object obj) =>
        obj is TransferRingingEvent other && Equals(other);
}

/// <summary>
/// Record for the success stage with the same two fields. Its ordering, hashing and equality match
/// the records above, so it sorts and keys by (SessionId, Time).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ACTVTransferSuccessEvent :
    IEquatable<ACTVTransferSuccessEvent>, IStructuralEquatable,
    IComparable<ACTVTransferSuccessEvent>, IComparable, IStructuralComparable
{
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(ACTVTransferSuccessEvent))]
    public ACTVTransferSuccessEvent(int sessionId, DateTimeOffset time)
    {
        SessionId = sessionId;
        Time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)] public int SessionId { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)] public DateTimeOffset Time { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ACTVTransferSuccessEvent, string>, Unit, string, string, ACTVTransferSuccessEvent>("%+A"))
            .Invoke(this);

    private int Compare(ACTVTransferSuccessEvent other, IComparer comp)
    {
        int result = SessionId.CompareTo(other.SessionId);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
    }

    public int CompareTo(ACTVTransferSuccessEvent obj) => Compare(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((ACTVTransferSuccessEvent)obj);

    /// <summary>
    /// The comparer reaches only the Time comparison; SessionId is always compared as a plain int.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => Compare((ACTVTransferSuccessEvent)obj, comp);

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (SessionId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ACTVTransferSuccessEvent obj, IEqualityComparer comp) =>
        SessionId == obj.SessionId &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ACTVTransferSuccessEvent other && Equals(other, comp);

    public bool Equals(ACTVTransferSuccessEvent obj) =>
        SessionId == obj.SessionId &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);

    public override bool Equals(object obj) =>
        obj is ACTVTransferSuccessEvent other && Equals(other);
}

/// <summary>
/// Failure record with four fields. Reason is a reference that may be null, including in
/// default(ACTVTransferFailureEvent), so every member below either tests for null or uses
/// null-tolerant string methods.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ACTVTransferFailureEvent :
    IEquatable<ACTVTransferFailureEvent>, IStructuralEquatable,
    IComparable<ACTVTransferFailureEvent>, IComparable, IStructuralComparable
{
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(ACTVTransferFailureEvent))]
    public ACTVTransferFailureEvent(int sessionId, string reason, int code, DateTimeOffset time)
    {
        SessionId = sessionId;
        Reason = reason;
        Code = code;
        Time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)] public int SessionId { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)] public string Reason { get; }

    [CompilationMapping(SourceConstructFlags.Field, 2)] public int Code { get; }

    [CompilationMapping(SourceConstructFlags.Field, 3)] public DateTimeOffset Time { get; }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ACTVTransferFailureEvent, string>, Unit, string, string, ACTVTransferFailureEvent>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Compares SessionId, Reason, Code and Time in that order, stopping at the first difference. A
    /// null Reason sorts before any string, so (1, null, 500) precedes (1, "Busy", 400) even though
    /// its code is higher. comp affects only Time.
    /// </summary>
    private int Compare(ACTVTransferFailureEvent other, IComparer comp)
    {
        int result = SessionId.CompareTo(other.SessionId);
        if (result != 0) return result;
        // Ordinal comparison works on UTF-16 code units, so case matters: "Busy" sorts before
        // "busy" because 'B' is 66 and 'b' is 98.
        result = string.CompareOrdinal(Reason, other.Reason);
        if (result != 0) return result;
        result = Code.CompareTo(other.Code);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
    }

    public int CompareTo(ACTVTransferFailureEvent obj) => Compare(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((ACTVTransferFailureEvent)obj);

    public int CompareTo(object obj, IComparer comp) => Compare((ACTVTransferFailureEvent)obj, comp);

    /// <summary>
    /// Folds Time, Code, Reason and then SessionId, the reverse of the field order. A null Reason
    /// contributes 0, so a default value hashes without throwing.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Code + ((hash << 6) + (hash >> 2)));
        // Reason's hash ignores comp, which matches Equals, where Reason is also compared
        // ordinally regardless of comp.
        int reasonHash = Reason == null ? 0 : Reason.GetHashCode();
        hash = -1640531527 + (reasonHash + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (SessionId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The static string.Equals is ordinal. It treats two null Reasons as equal but null and "" as
    /// different, so those two values stay unequal.
    /// </summary>
    public bool Equals(ACTVTransferFailureEvent obj, IEqualityComparer comp) =>
        SessionId == obj.SessionId &&
        string.Equals(Reason, obj.Reason) &&
        Code == obj.Code &&
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ACTVTransferFailureEvent other && Equals(other, comp);

    /// <summary>
    /// Uses the same four checks as the comparer overload, except that Time uses the library's
    /// default equality.
    /// </summary>
    public bool Equals(ACTVTransferFailureEvent obj) =>
        SessionId == obj.SessionId &&
        string.Equals(Reason, obj.Reason) &&
        Code == obj.Code &&
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);

    /// <summary>
    /// Returns false for null or for a boxed value of a different struct, even one from this file
    /// with the same SessionId and Time.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is ACTVTransferFailureEvent other && Equals(other);
}
