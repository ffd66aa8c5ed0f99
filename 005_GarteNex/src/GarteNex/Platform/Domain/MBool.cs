/*
 * Wraps a bool as a one-case union struct and makes it a monoid under logical or: Append of any
 * set flag yields a set flag. Empty is read from a shared defaults holder rather than built here.
 * Equality, hashing and ordering compare the wrapped bool through F# generic primitives.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A flag combined the way OrBool is: set when any part sets it.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct MBool : IEquatable<MBool>, IStructuralEquatable, IComparable<MBool>, IComparable, IStructuralComparable, IMonoid<MBool>
{
    /// <summary>
    /// The flag itself. Append reads it from both sides and builds a new MBool rather than altering
    /// either one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool item;

    public MBool(bool item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MBool NewMBool(bool item) => new MBool(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public bool Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, since the union has one case.
    /// </summary>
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
            new PrintfFormat<FSharpFunc<MBool, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<MBool, string>, Unit, string, string, MBool>("%+A"))
            .Invoke(this);

    public int CompareTo(MBool obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MBool)obj);

    /// <summary>
    /// Orders by the bool, so an unset flag sorts before a set one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((MBool)obj).item);

    /// <summary>
    /// The shift terms are on 0 and vanish, which leaves the fixed offset plus the bool's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is MBool other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    /// <summary>
    /// Both sides are unwrapped and their bools compared, so two MBools are equal exactly when
    /// their flags match.
    /// </summary>
    public bool Equals(MBool obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is MBool other && Equals(other);

    /// <summary>
    /// Unset, so appending it changes nothing.
    /// </summary>
    public static MBool Empty => global::Defaults.MBoolDefaults.Empty;

    /// <summary>
    /// Set when either side is set.
    /// </summary>
    public static MBool Append(MBool m1, MBool m2) => new MBool(m1.item || m2.item);

}
