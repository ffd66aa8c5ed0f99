/*
 * Wraps an optional point in time as a single-case union and makes it a monoid, so the expirations
 * of several parts can be combined. Append keeps the earlier of two times and ignores a side with
 * no time: 10:00 and 09:30 give 09:30, and no time with 09:30 gives 09:30. Equality, hashing and
 * CompareTo go through F# generic functions on the wrapped option, so their order is the option's
 * own and not Append's earliest-wins rule.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The time a value stops being valid, or none when it never lapses.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct Expiration : IEquatable<Expiration>, IStructuralEquatable, IComparable<Expiration>, IComparable, IStructuralComparable, IMonoid<Expiration>
{
    /// <summary>
    /// A value option, so Expiration stays a value type in both cases.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<DateTimeOffset> item;

    /// <summary>
    /// Accepts any option, including a time already past; nothing is checked.
    /// </summary>
    public Expiration(FSharpValueOption<DateTimeOffset> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Expiration NewExpiration(FSharpValueOption<DateTimeOffset> item) => new Expiration(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpValueOption<DateTimeOffset> Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, because the union has one case.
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
            new PrintfFormat<FSharpFunc<Expiration, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Expiration, string>, Unit, string, string, Expiration>("%+A"))
            .Invoke(this);

    public int CompareTo(Expiration obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes without a type test, so null or another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Expiration)obj);

    /// <summary>
    /// Compares the wrapped value options with F# generic comparison; for two times it orders 09:30
    /// before 10:00.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((Expiration)obj).item);

    /// <summary>
    /// The shift term is 0, so the hash is -1640531527 plus the option's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Expiration other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    /// <summary>
    /// ER equality on the option: two times are equal when they name the same instant, even under
    /// different offsets.
    /// </summary>
    public bool Equals(Expiration obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    /// <summary>
    /// Sends boxed comparisons to the typed Equals, so they use ER equality as well.
    /// </summary>
    public override bool Equals(object obj) => obj is Expiration other && Equals(other);

    /// <summary>
    /// No expiration: the value never lapses.
    /// </summary>
    public static Expiration Empty => global::Defaults.ExpirationDefaults.Empty;

    /// <summary>
    /// The earlier of the two times, so a whole lapses as soon as any of its parts does; a side
    /// with no expiration does not count. On equal times the left side is kept.
    /// </summary>
    public static Expiration Append(Expiration m1, Expiration m2) => m1.item.IsNone
        ? m2
        : m2.item.IsNone
            ? m1
            : m2.item.Value < m1.item.Value ? m2 : m1;

}
