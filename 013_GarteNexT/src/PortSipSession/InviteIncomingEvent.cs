/*
 * Describes one incoming call as an immutable F# record struct: the session it arrived on, the
 * caller, whether video was offered, the raw SIP message and the arrival time. Equality, ordering
 * and hashing span all five fields, including the full SIP text, so two events are equal only when
 * every field matches. Ordering is lexicographic over the fields in declaration order, so sorting
 * places events by session id before anything else.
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
/// A call came in on SessionId from Caller.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct InviteIncomingEvent : IEquatable<InviteIncomingEvent>, IStructuralEquatable, IComparable<InviteIncomingEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int SessionId
    {
        [DebuggerNonUserCode] get => sessionId;
    }

    /// <summary>
    /// Caller text as received; it is null in a default-constructed value, as is sipMessage.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string caller;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Caller
    {
        [DebuggerNonUserCode] get => caller;
    }

    /// <summary>
    /// True when the call offers video; in ordering false sorts before true.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool isVideo;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool IsVideo
    {
        [DebuggerNonUserCode] get => isVideo;
    }

    /// <summary>
    /// Whole SIP message text; it takes part in equality and hashing, so long messages make those
    /// operations cost more.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string sipMessage;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string SipMessage
    {
        [DebuggerNonUserCode] get => sipMessage;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Keeps the fields and properties available to reflection after trimming.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InviteIncomingEvent))]
    public InviteIncomingEvent(int sessionId, string caller, bool isVideo, string sipMessage, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.caller = caller;
        this.isVideo = isVideo;
        this.sipMessage = sipMessage;
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InviteIncomingEvent, string>, Unit, string, string, InviteIncomingEvent>("%+A")).Invoke(this);

    public int CompareTo(InviteIncomingEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((InviteIncomingEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (InviteIncomingEvent)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sessionId, other.sessionId);
        if (num != 0) return num;
        // Only reached when session ids tie; with the generic comparer, callers compare ordinally,
        // so "Bob" sorts before "alice" because 'B' (66) is below 'a' (97).
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, caller, other.caller);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, isVideo, other.isVideo);
        if (num != 0) return num;
        // The SIP text decides only when session, caller and video flag all tie.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sipMessage, other.sipMessage);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Five fields are folded, time first and sessionId last; with num at 0, this first step
        // yields the constant plus the hash of time.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sipMessage) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, isVideo) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, caller) + ((num << 6) + (num >> 2)));
        // Because each step shifts the running value before adding, the same field hash
        // contributes differently depending on its position.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sessionId) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Each field is compared with comp; evaluation stops at the first mismatch, so the SIP text is
    /// checked only when the first three fields match.
    /// </summary>
    public bool Equals(InviteIncomingEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sessionId, obj.sessionId)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, caller, obj.caller)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, isVideo, obj.isVideo)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sipMessage, obj.sipMessage)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    /// <summary>
    /// A null or differently typed obj yields false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is InviteIncomingEvent other && Equals(other, comp);

    public bool Equals(InviteIncomingEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sessionId, obj.sessionId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(caller, obj.caller)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(isVideo, obj.isVideo)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sipMessage, obj.sipMessage)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// Same check as the IEquatable overload, once obj is confirmed to be this type.
    /// </summary>
    public override bool Equals(object obj) => obj is InviteIncomingEvent other && Equals(other);
}
