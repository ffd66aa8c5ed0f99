/*
 * Records a centre identifier together with a timestamp as an immutable value, with structural
 * equality, hashing and ordering over both fields. Equality and comparison check CentreId before
 * Time, while the hash mixes in Time first and CentreId second. All overloads funnel into these
 * field-by-field checks, using either a passed comparer or F#'s generic defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// A centre was added to the operator at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CentreAddedEvent<T0> : IEquatable<CentreAddedEvent<T0>>, IStructuralEquatable, IComparable<CentreAddedEvent<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 centreId;

    /// <summary>
    /// Compared and hashed as a DateTimeOffset, so two times that name the same instant under
    /// different offsets count as equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Keeps the members of every instantiation from being trimmed, because the reflection-based %A
    /// printing in ToString needs them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CentreAddedEvent<>))]
    public CentreAddedEvent(T0 centreId, DateTimeOffset time)
    {
        this.centreId = centreId;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 CentreId
    {
        [DebuggerNonUserCode] get => centreId;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CentreAddedEvent<T0>, string>, Unit, string, string, CentreAddedEvent<T0>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and uses F#'s generic comparer, so typed and untyped ordering agree.
    /// </summary>
    public int CompareTo(CentreAddedEvent<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument throws NullReferenceException and another type throws InvalidCastException
    /// at this cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CentreAddedEvent<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CentreAddedEvent<T0>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, centreId, other.centreId);
        if (c0 != 0) return c0;
        // Reached only on a centre tie, so events for the same centre sort earliest first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from 0, this step leaves the constant plus the hash of time; the shift-and-add
        // on the next line makes the result depend on this order.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, centreId) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both fields use the passed comparer, stopping at the first one that differs.
    /// </summary>
    public bool Equals(CentreAddedEvent<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, centreId, obj.centreId)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CentreAddedEvent<T0> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality with no passed comparer; it must agree with GetHashCode() for
    /// use as a key.
    /// </summary>
    public bool Equals(CentreAddedEvent<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(centreId, obj.centreId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is CentreAddedEvent<T0> other && Equals(other);
}
