/*
 * Pairs a feed status with a detail value and gives the pair F# structural equality, hashing and
 * ordering over those two fields. Every comparison and equality overload funnels into a
 * comparer-taking method. GetHashCode mixes the same two fields that Equals checks, so values that
 * are equal also hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// What a view error shows about an entity: the state of its live feed next to the detail, such as
/// the error text of a failed feed.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EntityStatusView<T> : IEquatable<EntityStatusView<T>>, IStructuralEquatable, IComparable<EntityStatusView<T>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntityInfoStatus status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T value;

    /// <summary>
    /// Stores both arguments as given; neither is checked for null here.
    /// </summary>
    public EntityStatusView(EntityInfoStatus status, T value)
    {
        this.status = status;
        this.value = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public EntityInfoStatus Status => status;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T Value => value;

    public int CompareTo(EntityStatusView<T> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and then compares as 1 below. An argument of another type
    /// throws InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((EntityStatusView<T>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((EntityStatusView<T>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(EntityStatusView<T> obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, obj.status);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, obj.value);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are mixed in reverse order, value first and status last. Each step shifts the
        // running hash left by 6 and right by 2, then adds the field's hash and the constant.
        // Starting from 0, the first step yields the constant plus the hash of value.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first unequal field, so value is not compared when the statuses differ. The
    /// given comparer decides equality for each field.
    /// </summary>
    public bool Equals(EntityStatusView<T> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, obj.value);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EntityStatusView<T> other && this.Equals(other, comp);

    public bool Equals(EntityStatusView<T> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value);

    /// <summary>
    /// Null or another type gives false rather than throwing, unlike CompareTo(object).
    /// </summary>
    public override bool Equals(object obj) => obj is EntityStatusView<T> other && this.Equals(other);
}
