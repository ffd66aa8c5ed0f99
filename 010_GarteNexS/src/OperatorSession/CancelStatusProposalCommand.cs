/*
 * Pairs an episode value of type T0 with a Status as an immutable value, with equality, hashing
 * and ordering over both fields. The constructor stores the status argument in zi, which Status
 * returns. Equals and CompareTo look at episode before zi, while GetHashCode folds zi first and
 * episode second. All field work goes to the F# core generic helpers, so Status is compared and
 * hashed by whatever rules those helpers apply to its type.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// Withdraws the proposal of Status made to the operator of Episode.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CancelStatusProposalCommand<T0> : IEquatable<CancelStatusProposalCommand<T0>>, IStructuralEquatable, IComparable<CancelStatusProposalCommand<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status zi;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CancelStatusProposalCommand<>))]
    public CancelStatusProposalCommand(T0 episode, Status status)
    {
        this.episode = episode;
        // zi is the only store for the status; every equality, hash and comparison method reads it
        // directly.
        zi = status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status Status
    {
        [DebuggerNonUserCode] get => zi;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CancelStatusProposalCommand<T0>, string>, Unit, string, string, CancelStatusProposalCommand<T0>>("%+A")).Invoke(this);

    public int CompareTo(CancelStatusProposalCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((CancelStatusProposalCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // An argument of another type throws InvalidCastException at this cast.
        var other = (CancelStatusProposalCommand<T0>)obj;
        // Episode decides first; two cancellations for one episode are then ordered by their
        // status values.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, zi, other.zi);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Trace from a start of 0: num = -1640531527 + h(zi); then num = -1640531527 + (h(episode)
        // + (num << 6) + (num >> 2)), wrapping on int overflow in an unchecked context.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, zi) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(CancelStatusProposalCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, zi, obj.zi);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CancelStatusProposalCommand<T0> other && Equals(other, comp);

    /// <summary>
    /// The ER form, reached from Equals(object); the episode test short-circuits before zi is read.
    /// </summary>
    public bool Equals(CancelStatusProposalCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(zi, obj.zi);

    public override bool Equals(object obj) => obj is CancelStatusProposalCommand<T0> other && Equals(other);
}
