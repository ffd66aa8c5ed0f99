/*
 * Wraps another version type in a single-case union so that a computed state can serve wherever
 * IVersion is required. Each IVersion member unwraps the item, calls the same static member of
 * TVersion and wraps the answer again, so Initial, Successor, Compare and Hydrate behave just as
 * TVersion's do. The .NET equality, hashing and CompareTo members instead go through F# generic
 * functions on the item.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The version of a state that is computed, such as the result of a query, rather than kept as
/// one stream of events. It counts, compares and hydrates as the version it wraps does.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct DynamicVersion<TVersion> : IEquatable<DynamicVersion<TVersion>>, IStructuralEquatable, IComparable<DynamicVersion<TVersion>>, IComparable, IStructuralComparable, IVersion<DynamicVersion<TVersion>>
    where TVersion : IVersion<TVersion>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TVersion item;

    public DynamicVersion(TVersion item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static DynamicVersion<TVersion> NewDynamicVersion(TVersion item) => new DynamicVersion<TVersion>(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public TVersion Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, because the union has one case; code that switches on Tag only ever sees that
    /// case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => 0;
    }

    /// <summary>
    /// Called through the DebuggerDisplay attribute; it uses the "%+0.8A" pattern instead of the
    /// "%+A" that ToString uses.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<DynamicVersion<TVersion>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<DynamicVersion<TVersion>, string>, Unit, string, string, DynamicVersion<TVersion>>("%+A"))
            .Invoke(this);

    public int CompareTo(DynamicVersion<TVersion> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((DynamicVersion<TVersion>)obj);

    /// <summary>
    /// Orders by F# generic comparison of the item, not by TVersion.Compare, so the two orders
    /// agree only when TVersion makes them agree.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((DynamicVersion<TVersion>)obj).item);

    /// <summary>
    /// The shift term is (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0, so the hash is -1640531527 plus the
    /// item's hash; an item hashing to 5 gives -1640531522.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is DynamicVersion<TVersion> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(DynamicVersion<TVersion> obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is DynamicVersion<TVersion> other && Equals(other);

    /// <summary>
    /// Built from TVersion's static Initial, so it equals a DynamicVersion made directly around
    /// TVersion.Initial.
    /// </summary>
    public static DynamicVersion<TVersion> Initial => new DynamicVersion<TVersion>(TVersion.Initial);

    /// <summary>
    /// Returns a new wrapper around the next version; the argument is unchanged because the struct
    /// is read-only.
    /// </summary>
    public static DynamicVersion<TVersion> Successor(DynamicVersion<TVersion> version) => new DynamicVersion<TVersion>(TVersion.Successor(version.item));

    /// <summary>
    /// Returns TVersion.Compare's long unchanged, so its sign and size mean whatever TVersion gives
    /// them.
    /// </summary>
    public static long Compare(DynamicVersion<TVersion> leftVersion, DynamicVersion<TVersion> rightVersion) => TVersion.Compare(leftVersion.item, rightVersion.item);

    /// <summary>
    /// Unwraps both items and passes them to TVersion.Hydrate in the same order, then wraps the
    /// result.
    /// </summary>
    public static DynamicVersion<TVersion> Hydrate(DynamicVersion<TVersion> version, DynamicVersion<TVersion> informativeVersion) =>
        new DynamicVersion<TVersion>(TVersion.Hydrate(version.item, informativeVersion.item));

}
