/*
 * Wraps a single bool as a one-case value type that combines under logical or: Append is set when
 * either side is set, so a fold of parts with Append comes out set once any part is set. Equality,
 * hashing and ordering all defer to the wrapped bool through F#'s generic comparers, so an unset
 * flag orders before a set one.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A flag that is set when any part sets it.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct OrBool : IEquatable<OrBool>, IStructuralEquatable, IComparable<OrBool>, IComparable, IStructuralComparable, IMonoid<OrBool>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool item;

    public OrBool(bool item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static OrBool NewOrBool(bool item) => new OrBool(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public bool Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<OrBool, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<OrBool, string>, Unit, string, string, OrBool>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Boxes the argument and reuses the comparer-taking overload with F#'s default generic
    /// comparer, so all three CompareTo overloads share one path.
    /// </summary>
    public int CompareTo(OrBool obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for an object that is not an OrBool, and for null too, since a struct cannot
    /// be unboxed from null.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OrBool)obj);

    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((OrBool)obj).item);

    /// <summary>
    /// There is one case, so the tag term is always zero and the hash is the fixed seed plus the
    /// bool's hash, e.g. seed plus hash(true) for a set flag.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is OrBool other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(OrBool obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is OrBool other && Equals(other);

    /// <summary>
    /// Unset, so appending it changes nothing.
    /// </summary>
    public static OrBool Empty => global::Defaults.OrBoolDefaults.Empty;

    /// <summary>
    /// Set when either side is set.
    /// </summary>
    public static OrBool Append(OrBool m1, OrBool m2) => new OrBool(m1.item || m2.item);

}
