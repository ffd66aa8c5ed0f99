/*
 * Records a centre identifier together with a timestamp as an immutable value, with structural
 * equality, hashing and ordering over both fields. Equality and comparison check CentreId first
 * and Time second, while the hash mixes in Time before CentreId. Every overload funnels into these
 * field-by-field checks, using a passed comparer or F#'s generic defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// A centre was removed from the operator at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CentreRemovedEvent<T0> : IEquatable<CentreRemovedEvent<T0>>, IStructuralEquatable, IComparable<CentreRemovedEvent<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 centreId;

    /// <summary>
    /// Compared and hashed as a DateTimeOffset, so times that name one instant under different
    /// offsets are equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Keeps the fields and properties of each instantiation from being trimmed, since the %A
    /// printing used by ToString reads them through reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CentreRemovedEvent<>))]
    public CentreRemovedEvent(T0 centreId, DateTimeOffset time)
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
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CentreRemovedEvent<T0>, string>, Unit, string, string, CentreRemovedEvent<T0>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and passes F#'s generic comparer, so this overload orders exactly like
    /// the structural one.
    /// </summary>
    public int CompareTo(CentreRemovedEvent<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast throws NullReferenceException for null and InvalidCastException for
    /// another type instead of returning a value.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CentreRemovedEvent<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CentreRemovedEvent<T0>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, centreId, other.centreId);
        if (c0 != 0) return c0;
        // Only reached when the centres tie, so removals of the same centre order earliest first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num starting at 0, this leaves the constant plus the time hash; the next step
        // shifts and adds it, so the field order matters to the final value.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, centreId) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both fields go through the passed comparer; &amp;&amp; skips the time once the centres
    /// differ.
    /// </summary>
    public bool Equals(CentreRemovedEvent<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, centreId, obj.centreId)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is CentreRemovedEvent<T0> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality without a passed comparer; it has to match GetHashCode() for
    /// the struct to serve as a key.
    /// </summary>
    public bool Equals(CentreRemovedEvent<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(centreId, obj.centreId)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is CentreRemovedEvent<T0> other && Equals(other);
}
