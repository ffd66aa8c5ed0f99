/*
 * Pairs a value with an Expiration in an immutable struct whose fields are set only by the
 * constructor. Ordering puts the expiration ahead of the value, equality needs both to match, and
 * the hash mixes both, each through F# generic functions on the fields. Nothing here checks the
 * expiration against a clock, so deciding whether the value has lapsed is left to the caller.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A value together with the time it stops being valid.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Expirable<TValue> : IEquatable<Expirable<TValue>>, IStructuralEquatable, IComparable<Expirable<TValue>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expiration expiration;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TValue value;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Expiration Expiration
    {
        [DebuggerNonUserCode]
        get => expiration;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TValue Value
    {
        [DebuggerNonUserCode]
        get => value;
    }

    /// <summary>
    /// Stores both arguments as given; any Expiration is accepted, including one with no time.
    /// </summary>
    public Expirable(Expiration expiration, TValue value)
    {
        this.expiration = expiration;
        this.value = value;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Expirable<TValue>, string>, Unit, string, string, Expirable<TValue>>("%+A"))
            .Invoke(this);

    public int CompareTo(Expirable<TValue> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Expirable<TValue>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Expirable<TValue>)obj;
        // Expiration compares by its wrapped optional time, so two values expiring at different
        // times are ordered by time, whatever their payloads.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, expiration, other.expiration);
        if (result != 0)
        {
            return result;
        }
        // Reached only when the expirations are equal; TValue must be orderable by F# generic
        // comparison, or this throws.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, other.value);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded last to first, each step mixing the running hash shifted both ways.
        int hash = 0;
        // From hash 0 the shift term is 0, so after this step hash is -1640531527 plus the value's
        // hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        // The expiration is folded in second: the previous hash h adds (h << 6) + (h >> 2) beside
        // the expiration's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, expiration) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is passed down to both fields, so custom equality for TValue applies here but
    /// not in the typed Equals below.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Expirable<TValue> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, expiration, other.expiration) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, other.value);

    /// <summary>
    /// ER equality on both fields, so a NaN payload equals itself here.
    /// </summary>
    public bool Equals(Expirable<TValue> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(expiration, obj.expiration) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value);

    public override bool Equals(object obj) => obj is Expirable<TValue> other && Equals(other);
}
