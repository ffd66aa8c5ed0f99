/*
 * Records that a proposer offered the operator a status at a given time. The reducer in State
 * copies all three fields into a ProposedStatusInfo and makes it the session's open proposal,
 * replacing any earlier one. Equality, ordering and hashing cover status, proposer and time. The
 * same offer from two proposers, or made at two times, therefore gives two distinct events.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// Proposer proposed Status to the operator at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct StatusProposedEvent<T0> : IEquatable<StatusProposedEvent<T0>>, IStructuralEquatable, IComparable<StatusProposedEvent<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    /// <summary>
    /// Of the caller's proposer type. It is kept on the session's open proposal and is compared,
    /// hashed and tested for equality through F# generic operations.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 proposer;

    /// <summary>
    /// Equality goes by UTC instant, so the same moment recorded under different offsets is one
    /// time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusProposedEvent<>))]
    public StatusProposedEvent(Status status, T0 proposer, DateTimeOffset time)
    {
        this.status = status;
        this.proposer = proposer;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Status Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T0 Proposer
    {
        [DebuggerNonUserCode] get => proposer;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Prints all three fields, the proposer included, through F#'s %+A format.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StatusProposedEvent<T0>, string>, Unit, string, string, StatusProposedEvent<T0>>("%+A")).Invoke(this);

    public int CompareTo(StatusProposedEvent<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((StatusProposedEvent<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for a null argument or one of another type. Status decides first, by
        // ordinal name, so a proposal of "Available" sorts before one of "Break" whatever its
        // proposer or time.
        var other = (StatusProposedEvent<T0>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c0 != 0) return c0;
        int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, proposer, other.proposer);
        if (c1 != 0) return c1;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Hashes time, then proposer, then status. Each step adds the constant and the next field
        // hash to the running value shifted left 6 plus shifted right 2.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, proposer) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StatusProposedEvent<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, proposer, obj.proposer)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StatusProposedEvent<T0> other && Equals(other, comp);

    /// <summary>
    /// Stops at the first differing field. Proposer values use the equivalence-relation form of F#
    /// generic equality, which stays reflexive for any T0.
    /// </summary>
    public bool Equals(StatusProposedEvent<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(proposer, obj.proposer)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is StatusProposedEvent<T0> other && Equals(other);
}
