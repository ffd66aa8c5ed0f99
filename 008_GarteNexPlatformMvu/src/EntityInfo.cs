/*
 * Holds an immutable snapshot of one entity: the feed status plus an optional stamped value and an
 * optional stamped error, each set only by the constructor. FSharpValueOption marks a value or
 * error that has not arrived yet, so code that reads LastOk tests IsSome before using the value.
 * Comparison, equality and hashing go field by field through the library's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// What the app knows about one entity: whether its feed is open, the last value received and the
/// last error, each stamped with the time it arrived. The module code reads the fields as status,
/// stamp and selfStamp; other parts read them as Status, LastOk and LastError.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EntityInfo<TError, TValue> : IEquatable<EntityInfo<TError, TValue>>, IStructuralEquatable, IComparable<EntityInfo<TError, TValue>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Compared first, so an Online snapshot sorts before an Offline one whatever values they hold.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntityInfoStatus status;

    /// <summary>
    /// Backs LastOk; it is ValueNone until a value has been stored.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Stamp<TValue>> stamp;

    /// <summary>
    /// Backs LastError; it is ValueNone when no error is recorded.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Stamp<TError>> selfStamp;

    /// <summary>
    /// Parameters come in field order (status, last value, last error), which is also the order in
    /// which Equals and CompareTo test them.
    /// </summary>
    public EntityInfo(EntityInfoStatus status, FSharpValueOption<Stamp<TValue>> lastOk, FSharpValueOption<Stamp<TError>> lastError)
    {
        this.status = status;
        this.stamp = lastOk;
        this.selfStamp = lastError;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public EntityInfoStatus Status => status;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<Stamp<TValue>> LastOk => stamp;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<Stamp<TError>> LastError => selfStamp;

    public int CompareTo(EntityInfo<TError, TValue> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((EntityInfo<TError, TValue>)obj);

    /// <summary>
    /// A null argument orders this snapshot after it; an object of another type throws.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => this.CompareTo((EntityInfo<TError, TValue>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(EntityInfo<TError, TValue> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, obj.status);
        if (result != 0)
        {
            return result;
        }
        // Reached only when both statuses match; the stamped values then decide, and the errors
        // decide only if the values also tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, stamp, obj.stamp);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, selfStamp, obj.selfStamp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Hashes the fields from last to first (error, value, status), each step adding a shifted
        // copy of the running hash. The first step's shift term is 0 because hash starts at 0.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, selfStamp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, stamp) + ((hash << 6) + (hash >> 2)));
        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((hash << 6) + (hash >> 2)));
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EntityInfo<TError, TValue> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, stamp, obj.stamp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, selfStamp, obj.selfStamp);

    /// <summary>
    /// Rejects other types through the pattern test, returning false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is EntityInfo<TError, TValue> other && this.Equals(other, comp);

    public bool Equals(EntityInfo<TError, TValue> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(stamp, obj.stamp)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(selfStamp, obj.selfStamp);

    public override bool Equals(object obj) => obj is EntityInfo<TError, TValue> other && this.Equals(other);
}
