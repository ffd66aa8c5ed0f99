/*
 * Wraps one boolean answer and gives it value semantics. Equality, hashing and ordering all pass
 * that single bool to the F# generic comparison helpers, and F# structured printing supplies the
 * text. A default UsesGesl holds false, so it cannot be told apart from NewUsesGesl(false).
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// Whether the user uses Georgian sign language (GESL), so that help can reach them in it.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct UsesGesl : IEquatable<UsesGesl>, IStructuralEquatable, IComparable<UsesGesl>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UsesGesl))]
    [DebuggerNonUserCode]
    internal UsesGesl(bool item)
    {
        this.item = item;
    }

    /// <summary>
    /// Either answer is valid; no value is refused.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static UsesGesl NewUsesGesl(bool item) => new UsesGesl(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public bool Item
    {
        [DebuggerNonUserCode] get => item;
    }

    /// <summary>
    /// Always 0: the union has one case.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UsesGesl, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// F# "%+A" output shows the case name and true or false.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UsesGesl, string>, Unit, string, string, UsesGesl>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the value and compares with the generic comparer, under which false sorts before true.
    /// </summary>
    public int CompareTo(UsesGesl obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UsesGesl)obj);

    /// <summary>
    /// Unboxes obj, so null or another type throws here too.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((UsesGesl)obj).item);

    /// <summary>
    /// Boolean hashes are 1 for true and 0 for false, so the results are -1640531526 and
    /// -1640531527.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(UsesGesl obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    /// <summary>
    /// Null or another type returns false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is UsesGesl other && Equals(other, comp);

    /// <summary>
    /// Compares the two booleans directly with F# equality.
    /// </summary>
    public bool Equals(UsesGesl obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is UsesGesl other && Equals(other);
}
