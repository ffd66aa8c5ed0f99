/*
 * Wraps a DateOnly in a one-case struct whose equality, ordering and hashing all defer to that
 * DateOnly through F#'s generic comparison and hashing, and whose Tag is always 0. NewBirthDate is
 * the public way to build one, but as a struct, default(BirthDate) also exists and holds the
 * default DateOnly.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// The birth date in a user's profile; only the date counts, not a time of day.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct BirthDate : IEquatable<BirthDate>, IStructuralEquatable, IComparable<BirthDate>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateOnly item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BirthDate))]
    [DebuggerNonUserCode]
    internal BirthDate(DateOnly item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static BirthDate NewBirthDate(DateOnly item) => new BirthDate(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public DateOnly Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BirthDate, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<BirthDate, string>, Unit, string, string, BirthDate>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the other date and compares with F#'s generic comparer, which ends in DateOnly's own
    /// order, so an earlier date sorts first.
    /// </summary>
    public int CompareTo(BirthDate obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((BirthDate)obj);

    /// <summary>
    /// The cast unboxes obj, so this overload also throws for a null or an object of another type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((BirthDate)obj).item);

    /// <summary>
    /// A fixed offset is added to the DateOnly hash, so equal dates hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(BirthDate obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is BirthDate other && Equals(other, comp);

    /// <summary>
    /// Equal exactly when the two wrapped DateOnly values are equal.
    /// </summary>
    public bool Equals(BirthDate obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is BirthDate other && Equals(other);
}
