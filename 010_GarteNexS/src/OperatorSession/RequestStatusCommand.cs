/*
 * Carries the operator's request: an episode and the Status asked for, set only by the
 * constructor. Equality, hashing and ordering combine both fields through FSharp.Core's generic
 * helpers, the episode taking precedence in comparisons. Overloads without a comparer forward to
 * the comparer versions with the library defaults, or use equivalence-relation equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// The operator of Episode asks for Status. A status already proposed to the operator is accepted
/// at once.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RequestStatusCommand<T0> : IEquatable<RequestStatusCommand<T0>>, IStructuralEquatable, IComparable<RequestStatusCommand<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    /// <summary>
    /// Holds whatever status the constructor receives as the requested status and is exposed
    /// unchanged as Status; nothing else assigns it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status acceptedStatus;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RequestStatusCommand<>))]
    public RequestStatusCommand(T0 episode, Status status)
    {
        this.episode = episode;
        acceptedStatus = status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status Status
    {
        [DebuggerNonUserCode] get => acceptedStatus;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RequestStatusCommand<T0>, string>, Unit, string, string, RequestStatusCommand<T0>>("%+A")).Invoke(this);

    public int CompareTo(RequestStatusCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so passing null or another type throws rather than returning a sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RequestStatusCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RequestStatusCommand<T0>)obj;
        // Requests are ordered by episode first, and acceptedStatus only decides between requests
        // for the same episode.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, acceptedStatus, other.acceptedStatus);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Two folding steps from num = 0: the first gives the constant plus the status hash, and
        // the second adds the episode hash and the shifted first result to the constant again.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, acceptedStatus) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(RequestStatusCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, acceptedStatus, obj.acceptedStatus);

    public bool Equals(object obj, IEqualityComparer comp) => obj is RequestStatusCommand<T0> other && Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality, so a NaN held in a field compares equal to itself and
    /// the value remains usable as a key.
    /// </summary>
    public bool Equals(RequestStatusCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(acceptedStatus, obj.acceptedStatus);

    public override bool Equals(object obj) => obj is RequestStatusCommand<T0> other && Equals(other);
}
