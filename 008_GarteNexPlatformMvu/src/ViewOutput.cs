/*
 * Bundles five monoid fields and appends two outputs field by field, each through its own type's
 * Append, with Empty built from each field's own empty value. Fields are read-only and set only by
 * the constructor, so WithNewValue and Append build new instances rather than changing one.
 * Equality, hashing and ordering are structural over the five fields through the F# generic
 * comparers in LanguagePrimitives, so two outputs with equal fields count as equal and sort
 * together.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// What one view run asks of the app besides its view: when to run again, the entities to follow
/// live, whether to show connectivity trouble, where to redirect, and the value of the host.
/// Outputs of the steps of a view are appended, starting from the empty output.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ViewOutput<TEntityTarget, TOutLocation, TOutValue> : IEquatable<ViewOutput<TEntityTarget, TOutLocation, TOutValue>>, IStructuralEquatable, IComparable<ViewOutput<TEntityTarget, TOutLocation, TOutValue>>, IComparable, IStructuralComparable, IMonoid<ViewOutput<TEntityTarget, TOutLocation, TOutValue>>
    where TOutValue : IMonoid<TOutValue>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expiration expiration;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MList<TEntityTarget> entityTargets;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly OrBool connectivityIssues;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<TOutLocation> redirectLocation;

    /// <summary>
    /// The only field typed by a type parameter; the IMonoid constraint on TOutValue is what lets
    /// Empty and Append handle it like the other four fields.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TOutValue value;

    /// <summary>
    /// Arguments are stored as given, with no checks.
    /// </summary>
    public ViewOutput(Expiration expiration, MList<TEntityTarget> entityTargets, OrBool connectivityIssues, MVOption<TOutLocation> redirectLocation, TOutValue value)
    {
        this.expiration = expiration;
        this.entityTargets = entityTargets;
        this.connectivityIssues = connectivityIssues;
        this.redirectLocation = redirectLocation;
        this.value = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Expiration Expiration => expiration;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public MList<TEntityTarget> EntityTargets => entityTargets;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public OrBool ConnectivityIssues => connectivityIssues;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public MVOption<TOutLocation> RedirectLocation => redirectLocation;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public TOutValue Value => value;

    /// <summary>
    /// A new instance is built on every read of Empty rather than cached; it is the starting point
    /// that the outputs of a view's steps are appended onto.
    /// </summary>
    public static ViewOutput<TEntityTarget, TOutLocation, TOutValue> Empty =>
        new ViewOutput<TEntityTarget, TOutLocation, TOutValue>(
            Monoid.Empty<Expiration>(),
            Monoid.Empty<MList<TEntityTarget>>(),
            Monoid.Empty<OrBool>(),
            Monoid.Empty<MVOption<TOutLocation>>(),
            Monoid.Empty<TOutValue>());

    /// <summary>
    /// Appends field by field, each by its own monoid; the expiration is the earlier of the two, so
    /// a run is redone as soon as any of its steps goes stale.
    /// </summary>
    public static ViewOutput<TEntityTarget, TOutLocation, TOutValue> Append(ViewOutput<TEntityTarget, TOutLocation, TOutValue> m1, ViewOutput<TEntityTarget, TOutLocation, TOutValue> m2) =>
        new ViewOutput<TEntityTarget, TOutLocation, TOutValue>(
            AppendOf(m1.expiration, m2.expiration),
            AppendOf(m1.entityTargets, m2.entityTargets),
            AppendOf(m1.connectivityIssues, m2.connectivityIssues),
            AppendOf(m1.redirectLocation, m2.redirectLocation),
            AppendOf(m1.value, m2.value));

    /// <summary>
    /// Static abstract interface members such as Append can only be called through a constrained
    /// type parameter, so this helper gives the record one generic call site for all five field
    /// types.
    /// </summary>
    private static TMonoid AppendOf<TMonoid>(TMonoid m1, TMonoid m2) where TMonoid : IMonoid<TMonoid> => TMonoid.Append(m1, m2);

    /// <summary>
    /// A copy with only the value of the host replaced.
    /// </summary>
    public ViewOutput<TEntityTarget, TOutLocation, TOutValue> WithNewValue(TOutValue value) =>
        new ViewOutput<TEntityTarget, TOutLocation, TOutValue>(expiration, entityTargets, connectivityIssues, redirectLocation, value);

    public int CompareTo(ViewOutput<TEntityTarget, TOutLocation, TOutValue> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument of another type makes the cast throw InvalidCastException, while null
    /// casts cleanly and reaches the null check below.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((ViewOutput<TEntityTarget, TOutLocation, TOutValue>)obj);

    public int CompareTo(object obj, IComparer comp) => this.CompareTo((ViewOutput<TEntityTarget, TOutLocation, TOutValue>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(ViewOutput<TEntityTarget, TOutLocation, TOutValue> obj, IComparer comp)
    {
        // Null sorts before any instance.
        if (obj is null)
        {
            return 1;
        }
        // The comparer is handed down so nested structural fields are compared with the same
        // comparer as this record.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, expiration, obj.expiration);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, entityTargets, obj.entityTargets);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, connectivityIssues, obj.connectivityIssues);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, redirectLocation, obj.redirectLocation);
        if (result != 0)
        {
            return result;
        }
        // The host value decides only when expiration, targets, connectivity flag and redirect all
        // tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, obj.value);
    }

    /// <summary>
    /// Fields are mixed in reverse declaration order, value first and expiration last; each step
    /// shifts the running hash so that the order of fields affects the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        // From 0 both shifts are 0, so the first line gives -1640531527 plus the value's hash; by
        // default C# integer arithmetic wraps on overflow here instead of throwing.
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, redirectLocation) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, connectivityIssues) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, entityTargets) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, expiration) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses the same generic comparer as the parameterless Equals path, so equal outputs get equal
    /// hashes.
    /// </summary>
    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first field that differs, checked in declaration order.
    /// </summary>
    public bool Equals(ViewOutput<TEntityTarget, TOutLocation, TOutValue> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, expiration, obj.expiration)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, entityTargets, obj.entityTargets)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, connectivityIssues, obj.connectivityIssues)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, redirectLocation, obj.redirectLocation)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, value, obj.value);

    /// <summary>
    /// The type test rejects null and objects of any other type, returning false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ViewOutput<TEntityTarget, TOutLocation, TOutValue> other && this.Equals(other, comp);

    /// <summary>
    /// The ER form of F# equality treats NaN floating values as equal to themselves, keeping this
    /// Equals reflexive, which dictionaries and sets depend on.
    /// </summary>
    public bool Equals(ViewOutput<TEntityTarget, TOutLocation, TOutValue> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(expiration, obj.expiration)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(entityTargets, obj.entityTargets)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(connectivityIssues, obj.connectivityIssues)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(redirectLocation, obj.redirectLocation)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(value, obj.value);

    /// <summary>
    /// Any object that is not a ViewOutput of the same type arguments, including null, is unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is ViewOutput<TEntityTarget, TOutLocation, TOutValue> other && this.Equals(other);
}
