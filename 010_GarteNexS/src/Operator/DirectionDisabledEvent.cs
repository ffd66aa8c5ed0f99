/*
 * Carries the id of a direction with the instant it changed, as an immutable value set only by its
 * constructor. Both fields take part in ordering, equality and hashing, with the id ranking ahead
 * of time. ToString prints the record with FSharp.Core's %+A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// A direction of the operator was disabled at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct DirectionDisabledEvent<T0> : IEquatable<DirectionDisabledEvent<T0>>, IStructuralEquatable, IComparable<DirectionDisabledEvent<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 directionId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Keeps the listed member kinds of DirectionDisabledEvent&lt;&gt; from being trimmed while
    /// this constructor is kept, which the reflection-based %+A printing relies on.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DirectionDisabledEvent<>))]
    public DirectionDisabledEvent(T0 directionId, DateTimeOffset time)
    {
        this.directionId = directionId;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 DirectionId
    {
        [DebuggerNonUserCode] get => directionId;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectionDisabledEvent<T0>, string>, Unit, string, string, DirectionDisabledEvent<T0>>("%+A")).Invoke(this);

    public int CompareTo(DirectionDisabledEvent<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj: a value of any other type throws InvalidCastException, and null throws at the
    /// unboxing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DirectionDisabledEvent<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (DirectionDisabledEvent<T0>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, directionId, other.directionId);
        if (c0 != 0) return c0;
        // Times order by their UTC instant, so 09:00+01:00 and 08:00+00:00 compare as 0.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // time goes into the hash before directionId. With num starting at 0 both shifts give 0,
        // so this step leaves the constant plus the time hash. The next line then shifts that
        // value left by 6 and right by 2 before adding the id hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, directionId) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits on the id. DateTimeOffset equality ignores the offset itself, so two events
    /// at one instant written in different offsets are equal.
    /// </summary>
    public bool Equals(DirectionDisabledEvent<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, directionId, obj.directionId)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is DirectionDisabledEvent<T0> other && Equals(other, comp);

    public bool Equals(DirectionDisabledEvent<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(directionId, obj.directionId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// Any obj that is not this exact generic struct, null included, is unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is DirectionDisabledEvent<T0> other && Equals(other);
}
