/*
 * Bundles the five inputs of a view run into one immutable record, so a view can be evaluated as a
 * function of a single value. Structural equality, ordering and hashing cover all five fields, so
 * two environments count as the same only when state, location, identity, time and host value all
 * match. Comparison and equality walk the fields from state to value, while the hash folds them in
 * the opposite order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Everything one view run reads: the app state, the current location, the identity, the time of
/// the run and the environment value of the host.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> : IEquatable<ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue>>, IStructuralEquatable, IComparable<ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TState state;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TLocation location;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TIdentity identity;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TNow now;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TValue value;

    /// <summary>
    /// Arguments are stored positionally and unchecked, in the same order in which the fields are
    /// compared.
    /// </summary>
    public ViewEnvironment(TState state, TLocation location, TIdentity identity, TNow now, TValue value)
    {
        this.state = state;
        this.location = location;
        this.identity = identity;
        this.now = now;
        this.value = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TState State => state;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TLocation Location => location;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public TIdentity Identity => identity;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public TNow Now => now;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public TValue Value => value;

    /// <summary>
    /// Defaults to FSharp.Core's generic comparer; every comparison overload ends in the private
    /// method below.
    /// </summary>
    public int CompareTo(ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        // State decides first, so environments with different states order by state, whatever
        // their time or identity.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, state, obj.state);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, location, obj.location);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, identity, obj.identity);
        if (result != 0)
        {
            return result;
        }
        // Two runs that differ only in their time, with equal state, location and identity, are
        // ordered by that time.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, now, obj.now);
        if (result != 0)
        {
            return result;
        }
        // The host value is reached only when all four earlier fields tie, and its result is
        // returned unchanged.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, obj.value);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // There are five fold steps, last field first. Each step adds the constant and the next
        // field's hash to the running hash shifted left six and right two bits. As a result,
        // state, folded last, enters unshifted, while value, folded first, passes through four
        // more rounds of shifting.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, now) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, identity) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, location) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, state) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; chain stops at the first unequal field, so later fields are not visited once
    /// an earlier one differs.
    /// </summary>
    public bool Equals(ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, state, obj.state)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, location, obj.location)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, identity, obj.identity)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, now, obj.now)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, obj.value);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> other && this.Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality, so a NaN inside any field counts as equal to itself.
    /// </summary>
    public bool Equals(ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(state, obj.state)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(location, obj.location)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(identity, obj.identity)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(now, obj.now)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value);

    /// <summary>
    /// Null or an object of another type gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is ViewEnvironment<TState, TLocation, TIdentity, TNow, TValue> other && this.Equals(other);
}
