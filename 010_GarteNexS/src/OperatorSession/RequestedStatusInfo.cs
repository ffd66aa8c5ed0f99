/*
 * Holds an immutable pair of a requested Status and the time it was asked for. The reducer in
 * State builds it from a status-requested event and keeps it on the session until a cancel, a
 * refusal or an accepted proposal clears it. Equality, ordering and hashing all use both fields,
 * so two requests for the same status at different times are distinct values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// The status an operator asked for and when; held by the session until it is granted, cancelled or
/// refused.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RequestedStatusInfo : IEquatable<RequestedStatusInfo>, IStructuralEquatable, IComparable<RequestedStatusInfo>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    /// <summary>
    /// Equality and ordering go through DateTimeOffset, which compares the UTC instant: 10:00 at
    /// +02:00 and 08:00 at +00:00 count as the same time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RequestedStatusInfo))]
    public RequestedStatusInfo(Status status, DateTimeOffset time)
    {
        this.status = status;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Status Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RequestedStatusInfo, string>, Unit, string, string, RequestedStatusInfo>("%+A")).Invoke(this);

    public int CompareTo(RequestedStatusInfo obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RequestedStatusInfo)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for a null argument or one of another type instead of returning an
        // order.
        var other = (RequestedStatusInfo)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are hashed in reverse declaration order, time first. Starting from num = 0 both
        // shift terms are zero, so the first step gives the constant plus the time hash. The
        // second step shifts that result left 6 and right 2 and adds both to the status hash.
        // Equal values hash alike because hashing and equality use the same fields.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(RequestedStatusInfo obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is RequestedStatusInfo other && Equals(other, comp);

    /// <summary>
    /// Uses the equivalence-relation form of F# generic equality, while the overload above defers
    /// to the comparer passed in.
    /// </summary>
    public bool Equals(RequestedStatusInfo obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is RequestedStatusInfo other && Equals(other);
}
