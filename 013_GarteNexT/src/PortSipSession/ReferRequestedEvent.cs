/*
 * Captures one call-transfer request as an immutable value: the session, the transfer target, the
 * numeric result recorded for the request and its moment. Equality, ordering and hashing each read
 * all four fields, so two events that differ only in Result are distinct. Ordering goes by
 * session, then target, then result, then time, which groups events per call before anything else.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Transferring the call on SessionId to ReferTo was asked for.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ReferRequestedEvent : IEquatable<ReferRequestedEvent>, IStructuralEquatable, IComparable<ReferRequestedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int SessionId
    {
        [DebuggerNonUserCode] get => sessionId;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string referTo;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ReferTo
    {
        [DebuggerNonUserCode] get => referTo;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int result;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Result
    {
        [DebuggerNonUserCode] get => result;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReferRequestedEvent))]
    public ReferRequestedEvent(int sessionId, string referTo, int result, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.referTo = referTo;
        this.result = result;
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReferRequestedEvent, string>, Unit, string, string, ReferRequestedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes obj and uses F#'s generic comparer, so sorting a list of these events goes through the
    /// four-step comparison below.
    /// </summary>
    public int CompareTo(ReferRequestedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((ReferRequestedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ReferRequestedEvent)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sessionId, other.sessionId);
        if (num != 0) return num;
        // Reached only when session numbers tie. Two transfers on session 5 to different targets
        // are ordered by referTo, and result is consulted only if the targets match too.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, referTo, other.referTo);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, result, other.result);
        if (num != 0) return num;
        // Two requests on one session to one target with the same result end up ordered by when
        // they happened.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Four mixing steps run from num = 0, last-declared field first: time, result, referTo,
        // sessionId. Each step adds the field hash to num shifted left 6 plus num shifted right 2,
        // plus the constant. Because of the shifts, the earlier-mixed fields still affect the
        // final value.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, result) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, referTo) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sessionId) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first differing field in declaration order, and passes the comparer down to
    /// each field.
    /// </summary>
    public bool Equals(ReferRequestedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sessionId, obj.sessionId)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, referTo, obj.referTo)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, result, obj.result)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ReferRequestedEvent other && Equals(other, comp);

    public bool Equals(ReferRequestedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sessionId, obj.sessionId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(referTo, obj.referTo)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(result, obj.result)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// A boxed ReferRequestedEvent is unboxed and compared field by field; anything else, null
    /// included, gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is ReferRequestedEvent other && Equals(other);
}
