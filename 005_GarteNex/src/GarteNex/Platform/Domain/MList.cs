/*
 * Wraps an ImmutableList as a one-case union struct and makes it a monoid under concatenation,
 * with the empty list as identity. Append builds a new list from both inputs and leaves them
 * unchanged. Example: [1, 2] appended with [3] gives [1, 2, 3]. Equality, hashing and ordering
 * pass the wrapped list to F# generic primitives.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A list combined by concatenation, left items first.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct MList<T> : IEquatable<MList<T>>, IStructuralEquatable, IComparable<MList<T>>, IComparable, IStructuralComparable, IMonoid<MList<T>>
{
    /// <summary>
    /// This field is null in default(MList&lt;T&gt;), whereas Empty holds
    /// ImmutableList&lt;T&gt;.Empty. Append reads the list on both sides, so a default value on
    /// either side throws there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableList<T> item;

    public MList(ImmutableList<T> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MList<T> NewMList(ImmutableList<T> item) => new MList<T>(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public ImmutableList<T> Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0 for this one-case union.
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
            new PrintfFormat<FSharpFunc<MList<T>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    /// <summary>
    /// Formats the whole value with F#'s %A structured printer.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<MList<T>, string>, Unit, string, string, MList<T>>("%+A"))
            .Invoke(this);

    public int CompareTo(MList<T> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MList<T>)obj);

    /// <summary>
    /// Both lists are handed to F# generic comparison, which decides the order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((MList<T>)obj).item);

    /// <summary>
    /// The zero shifts drop out, so the hash is the fixed offset plus the F# generic hash of the
    /// list.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is MList<T> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(MList<T> obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is MList<T> other && Equals(other);

    /// <summary>
    /// The empty list.
    /// </summary>
    public static MList<T> Empty => new MList<T>(ImmutableList<T>.Empty);

    /// <summary>
    /// The items of the left side followed by those of the right side.
    /// </summary>
    public static MList<T> Append(MList<T> m1, MList<T> m2) => new MList<T>(m1.item.AddRange(m2.item));

}
