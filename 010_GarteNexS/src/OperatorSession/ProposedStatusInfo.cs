/*
 * Records a pending proposal: which Status was offered, who offered it and the moment it was made,
 * fixed at construction. Equality and hashing combine all three fields through FSharp.Core's
 * generic helpers, so only an exact repeat of status, proposer and time counts as the same value.
 * Ordering runs through the same fields in declaration order, with the comparer-free overloads
 * supplying the library defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// A status proposed to the operator, by whom and when; held by the session until it is accepted or
/// cancelled.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ProposedStatusInfo<T0> : IEquatable<ProposedStatusInfo<T0>>, IStructuralEquatable, IComparable<ProposedStatusInfo<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 proposer;

    /// <summary>
    /// A DateTimeOffset compares and equates by instant, so the same moment written with offsets
    /// +00:00 and +02:00 yields equal infos and a zero comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Preserves the fields and properties of the generic type under trimming, so reflection-based
    /// printing and comparison can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ProposedStatusInfo<>))]
    public ProposedStatusInfo(Status status, T0 proposer, DateTimeOffset time)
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

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProposedStatusInfo<T0>, string>, Unit, string, string, ProposedStatusInfo<T0>>("%+A")).Invoke(this);

    public int CompareTo(ProposedStatusInfo<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws on null or a value of another type, since the cast unboxes to this struct.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ProposedStatusInfo<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ProposedStatusInfo<T0>)obj;
        // Status is compared before time, so sorting a list of infos groups them by status and
        // then proposer; within one status and proposer, earlier proposals come first.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c0 != 0) return c0;
        int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, proposer, other.proposer);
        if (c1 != 0) return c1;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starts from 0 and folds time, proposer, then status, adding a fixed constant and the
        // shifted running value at each step so field order affects the result.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, proposer) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ProposedStatusInfo<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, proposer, obj.proposer)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ProposedStatusInfo<T0> other && Equals(other, comp);

    /// <summary>
    /// Stops at the first differing field; equivalence-relation semantics let a NaN inside a field
    /// equal itself, matching GetHashCode.
    /// </summary>
    public bool Equals(ProposedStatusInfo<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(proposer, obj.proposer)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// Returns false, without throwing, for null or any object that is not this exact closed
    /// generic type.
    /// </summary>
    public override bool Equals(object obj) => obj is ProposedStatusInfo<T0> other && Equals(other);
}
