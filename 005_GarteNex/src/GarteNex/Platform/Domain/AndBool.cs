/*
 * Defines a single-case F# union stored as a readonly struct around one bool. Equality, ordering
 * and hashing read only that field, through the F# generic intrinsics. Two values with the same
 * bool are therefore equal, compare as 0 and hash alike. As an IMonoid it combines values with
 * logical and, and takes its identity from AndBoolDefaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A flag that is set only while every part sets it.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct AndBool : IEquatable<AndBool>, IStructuralEquatable, IComparable<AndBool>, IComparable, IStructuralComparable, IMonoid<AndBool>
{
    /// <summary>
    /// This is the only state. default(AndBool) holds false here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool item;

    public AndBool(bool item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static AndBool NewAndBool(bool item) => new AndBool(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public bool Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, since the union has a single case.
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
            new PrintfFormat<FSharpFunc<AndBool, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<AndBool, string>, Unit, string, string, AndBool>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Boxes the value and goes through the comparer overload with F#'s generic comparer, so false
    /// sorts before true.
    /// </summary>
    public int CompareTo(AndBool obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws when obj is not an AndBool, because the unboxing cast does so for other types and for
    /// null.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AndBool)obj);

    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((AndBool)obj).item);

    /// <summary>
    /// Both shift terms are zero, so the hash is the fixed offset plus the bool's own hash under
    /// comp; only item makes two hashes differ.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Anything that is not an AndBool, null included, is unequal rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is AndBool other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(AndBool obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is AndBool other && Equals(other);

    /// <summary>
    /// Set, so appending it changes nothing.
    /// </summary>
    public static AndBool Empty => global::Defaults.AndBoolDefaults.Empty;

    /// <summary>
    /// Set only when both sides are set.
    /// </summary>
    public static AndBool Append(AndBool m1, AndBool m2) => new AndBool(m1.item && m2.item);

}
