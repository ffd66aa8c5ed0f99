/*
 * Holds one immutable proposal: an episode, a Status and a proposer, all set once by the
 * constructor and read back through get-only properties. Equality, hashing and ordering each walk
 * the same three fields through FSharp.Core's generic helpers. Two commands with equal fields are
 * therefore interchangeable as dictionary keys or in sorted collections. The overloads without a
 * comparer forward to those taking one, supplying the library's default comparer, or use
 * equivalence-relation equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// Proposer proposes Status to the operator of Episode.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ProposeStatusCommand<T0, T1> : IEquatable<ProposeStatusCommand<T0, T1>>, IStructuralEquatable, IComparable<ProposeStatusCommand<T0, T1>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The backing fields are hidden from the debugger so it shows the properties instead; nothing
    /// writes them after the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T1 proposer;

    /// <summary>
    /// Keeps the fields and properties of every closed form of the generic type from being trimmed,
    /// so reflection over the record, as the %A printing uses, still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ProposeStatusCommand<,>))]
    public ProposeStatusCommand(T0 episode, Status status, T1 proposer)
    {
        this.episode = episode;
        this.status = status;
        this.proposer = proposer;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public T1 Proposer
    {
        [DebuggerNonUserCode] get => proposer;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProposeStatusCommand<T0, T1>, string>, Unit, string, string, ProposeStatusCommand<T0, T1>>("%+A")).Invoke(this);

    public int CompareTo(ProposeStatusCommand<T0, T1> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws when obj is null or another type, rather than giving an ordering.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ProposeStatusCommand<T0, T1>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ProposeStatusCommand<T0, T1>)obj;
        // Episode decides first: with equal episodes but different statuses, the status alone sets
        // the order, and the proposer only breaks a tie on both.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
        if (c1 != 0) return c1;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, proposer, other.proposer);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The fields are folded in reverse declaration order, each step adding a fixed constant,
        // the field's hash and (num << 6) + (num >> 2). Because num starts at 0, the first step is
        // just the constant plus the proposer hash. Later steps mix in earlier ones, so swapped
        // field values usually hash differently.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, proposer) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ProposeStatusCommand<T0, T1> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, proposer, obj.proposer);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ProposeStatusCommand<T0, T1> other && Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality, under which a floating-point NaN within a field equals
    /// itself, so this stays consistent with GetHashCode for keys.
    /// </summary>
    public bool Equals(ProposeStatusCommand<T0, T1> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(proposer, obj.proposer);

    public override bool Equals(object obj) => obj is ProposeStatusCommand<T0, T1> other && Equals(other);
}
