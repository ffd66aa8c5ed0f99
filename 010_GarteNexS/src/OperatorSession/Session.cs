/*
 * Holds one operator session as an immutable record: the episode it belongs to, the status granted
 * so far, and the still-open request and proposal, the last three each optional. The reducer in
 * State creates it with all three empty on a started event. For each later event except the end,
 * it builds a new value that keeps the episode. Equality, ordering and hashing span all four
 * fields, so two sessions for the same episode differ once any optional part differs.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// An operator's working session (one Episode): the status granted so far, if any, and the request
/// and the proposal that are still open.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Session<T0, T1> : IEquatable<Session<T0, T1>>, IStructuralEquatable, IComparable<Session<T0, T1>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set from the started event; the reducer copies it unchanged into every session it rebuilds.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    /// <summary>
    /// Empty until a proposal is accepted. In the reducer only StatusProposalAccepted sets it, and
    /// a new started event resets it to empty.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Status> status;

    /// <summary>
    /// The operator's own open request. A new request replaces an earlier one, and a cancel, a
    /// refusal or an accepted proposal clears it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<RequestedStatusInfo> requestedStatus;

    /// <summary>
    /// The open proposal together with its proposer. A newer proposal replaces it, and cancelling
    /// or accepting a proposal clears it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<ProposedStatusInfo<T1>> proposedStatus;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Session<,>))]
    public Session(T0 episode, FSharpValueOption<Status> status, FSharpValueOption<RequestedStatusInfo> requestedStatus, FSharpValueOption<ProposedStatusInfo<T1>> proposedStatus)
    {
        this.episode = episode;
        this.status = status;
        this.requestedStatus = requestedStatus;
        this.proposedStatus = proposedStatus;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<Status> Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<RequestedStatusInfo> RequestedStatus
    {
        [DebuggerNonUserCode] get => requestedStatus;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<ProposedStatusInfo<T1>> ProposedStatus
    {
        [DebuggerNonUserCode] get => proposedStatus;
    }

    /// <summary>
    /// Prints all four fields, optional parts included, through F#'s %+A format.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Session<T0, T1>, string>, Unit, string, string, Session<T0, T1>>("%+A")).Invoke(this);

    public int CompareTo(Session<T0, T1> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Session<T0, T1>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for a null argument or one of another type. T0 and T1 values are ordered
        // through F# generic comparison, so a type that supports no comparison throws when
        // sessions are sorted.
        var other = (Session<T0, T1>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c1 != 0) return c1;
        int c2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, requestedStatus, other.requestedStatus);
        if (c2 != 0) return c2;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, proposedStatus, other.proposedStatus);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Mixes the four field hashes from last to first: proposal first, episode last. Each step
        // adds the constant, the field hash, and the running value shifted left 6 plus shifted
        // right 2. Because the running value feeds every step, swapping two field values generally
        // changes the result.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, proposedStatus) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, requestedStatus) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Session<T0, T1> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, requestedStatus, obj.requestedStatus)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, proposedStatus, obj.proposedStatus);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Session<T0, T1> other && Equals(other, comp);

    /// <summary>
    /// Stops at the first unequal field in declaration order. This uses the equivalence-relation
    /// form of F# generic equality; the overload above defers to the comparer passed in.
    /// </summary>
    public bool Equals(Session<T0, T1> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(requestedStatus, obj.requestedStatus)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(proposedStatus, obj.proposedStatus);

    public override bool Equals(object obj) => obj is Session<T0, T1> other && Equals(other);
}
