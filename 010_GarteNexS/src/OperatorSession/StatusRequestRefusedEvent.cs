/*
 * Records that someone refused an operator's status request, with the status, who refused it and
 * when; the refuser's type is supplied by the caller. The reducer in State clears the session's
 * open request, just as for a cancel, and reads none of these fields. It ignores the event when no
 * session exists. Equality and ordering cover all three fields in declaration order, while hashing
 * runs the other way.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// The request for Status was refused by RefusedBy at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct StatusRequestRefusedEvent<T0> : IEquatable<StatusRequestRefusedEvent<T0>>, IStructuralEquatable, IComparable<StatusRequestRefusedEvent<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    /// <summary>
    /// Compared, hashed and tested for equality through F# generic operations. Ordering events
    /// therefore throws at run time if T0 values support no comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 refusedBy;

    /// <summary>
    /// Equality and order go by UTC instant, so the offset the time was recorded with makes no
    /// difference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusRequestRefusedEvent<>))]
    public StatusRequestRefusedEvent(Status status, T0 refusedBy, DateTimeOffset time)
    {
        this.status = status;
        this.refusedBy = refusedBy;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Status Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T0 RefusedBy
    {
        [DebuggerNonUserCode] get => refusedBy;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Prints all three fields, the refuser included, through F#'s %+A format.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StatusRequestRefusedEvent<T0>, string>, Unit, string, string, StatusRequestRefusedEvent<T0>>("%+A")).Invoke(this);

    public int CompareTo(StatusRequestRefusedEvent<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((StatusRequestRefusedEvent<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for a null argument or one of another type. Example: refusals of "Break"
        // sort before refusals of "Lunch" by ordinal name. Two refusals of "Break" then order by
        // who refused, and time settles only a full tie.
        var other = (StatusRequestRefusedEvent<T0>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c0 != 0) return c0;
        int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, refusedBy, other.refusedBy);
        if (c1 != 0) return c1;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Starts from 0 and folds in time, then refusedBy, then status. Each step adds the
        // constant, the field hash, and the previous value shifted left 6 plus shifted right 2.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, refusedBy) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StatusRequestRefusedEvent<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, refusedBy, obj.refusedBy)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StatusRequestRefusedEvent<T0> other && Equals(other, comp);

    /// <summary>
    /// Stops at the first differing field. The equivalence-relation form of F# generic equality
    /// keeps this reflexive for any T0.
    /// </summary>
    public bool Equals(StatusRequestRefusedEvent<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(refusedBy, obj.refusedBy)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is StatusRequestRefusedEvent<T0> other && Equals(other);
}
