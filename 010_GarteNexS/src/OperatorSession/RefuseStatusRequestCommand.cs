/*
 * Captures one refusal: the episode whose operator asked, the Status that was asked for, and who
 * refused it, stored in the fields episode, yz and za. The constructor is the only writer, and the
 * Status and RefusedBy properties read yz and za back. Equality, hashing and ordering all go
 * through FSharp.Core generic helpers over the three fields in declaration order. The overloads
 * without a comparer forward to those with one.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// RefusedBy refuses the request of the operator of Episode for Status.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RefuseStatusRequestCommand<T0, T1> : IEquatable<RefuseStatusRequestCommand<T0, T1>>, IStructuralEquatable, IComparable<RefuseStatusRequestCommand<T0, T1>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    /// <summary>
    /// Holds the status passed to the constructor and is exposed as Status; za holds refusedBy and
    /// is exposed as RefusedBy.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Status yz;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T1 za;

    /// <summary>
    /// Keeps the members of every closed form of the type from being trimmed, so reflection-driven
    /// %A printing still sees all three fields.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RefuseStatusRequestCommand<,>))]
    public RefuseStatusRequestCommand(T0 episode, Status status, T1 refusedBy)
    {
        this.episode = episode;
        yz = status;
        za = refusedBy;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status Status
    {
        [DebuggerNonUserCode] get => yz;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public T1 RefusedBy
    {
        [DebuggerNonUserCode] get => za;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RefuseStatusRequestCommand<T0, T1>, string>, Unit, string, string, RefuseStatusRequestCommand<T0, T1>>("%+A")).Invoke(this);

    public int CompareTo(RefuseStatusRequestCommand<T0, T1> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null or foreign value throws instead of ordering.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RefuseStatusRequestCommand<T0, T1>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RefuseStatusRequestCommand<T0, T1>)obj;
        // Episode ranks first, yz second and za last. For example, two refusals of the same
        // episode and status differ in order only through who refused.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, yz, other.yz);
        if (c1 != 0) return c1;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, za, other.za);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Folds za, yz and episode in that order from num = 0. Each step adds a fixed constant,
        // the field hash and (num << 6) + (num >> 2), so the first step is the constant plus the
        // hash of za alone.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, za) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, yz) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Every field goes through the same comparer, so equal results here imply equal hashes from
    /// GetHashCode(comp) with that comparer.
    /// </summary>
    public bool Equals(RefuseStatusRequestCommand<T0, T1> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, yz, obj.yz)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, za, obj.za);

    public bool Equals(object obj, IEqualityComparer comp) => obj is RefuseStatusRequestCommand<T0, T1> other && Equals(other, comp);

    public bool Equals(RefuseStatusRequestCommand<T0, T1> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(yz, obj.yz)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(za, obj.za);

    /// <summary>
    /// Gives false for null or a different type and otherwise uses the equivalence-relation
    /// overload.
    /// </summary>
    public override bool Equals(object obj) => obj is RefuseStatusRequestCommand<T0, T1> other && Equals(other);
}
