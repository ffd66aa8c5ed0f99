/*
 * Wraps an F# value option as a one-case union struct and makes it a monoid in which Append keeps
 * the right side whenever it holds a value. Chained appends therefore yield the last value
 * present. Empty holds no value, so it leaves the other side unchanged. Equality, hashing and
 * ordering compare the wrapped option through F# generic primitives.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// An optional value combined so that the last value given wins.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct MVOption<T> : IEquatable<MVOption<T>>, IStructuralEquatable, IComparable<MVOption<T>>, IComparable, IStructuralComparable, IMonoid<MVOption<T>>
{
    /// <summary>
    /// ValueNone is the default of a value option, so default(MVOption&lt;T&gt;) equals Empty.
    /// Append only tests whether the right side's option holds a value. Example: Some 1 then Some 2
    /// gives Some 2, and Some 1 then None gives Some 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<T> item;

    public MVOption(FSharpValueOption<T> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MVOption<T> NewMVOption(FSharpValueOption<T> item) => new MVOption<T>(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpValueOption<T> Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    /// <summary>
    /// Always 0, since the type has a single case.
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
            new PrintfFormat<FSharpFunc<MVOption<T>, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<MVOption<T>, string>, Unit, string, string, MVOption<T>>("%+A"))
            .Invoke(this);

    public int CompareTo(MVOption<T> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MVOption<T>)obj);

    /// <summary>
    /// Orders by the wrapped option: an absent value sorts before a present one, and two present
    /// ones compare by their values.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((MVOption<T>)obj).item);

    /// <summary>
    /// The shifts on 0 contribute nothing, so the hash is the fixed offset plus the option's
    /// generic hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is MVOption<T> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    /// <summary>
    /// Equal only when both are absent, or both hold values that are equal under F#
    /// equivalence-relation equality.
    /// </summary>
    public bool Equals(MVOption<T> obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is MVOption<T> other && Equals(other);

    /// <summary>
    /// No value, so appending it changes nothing.
    /// </summary>
    public static MVOption<T> Empty => new MVOption<T>(FSharpValueOption<T>.ValueNone);

    /// <summary>
    /// The right side when it holds a value, else the left side.
    /// </summary>
    public static MVOption<T> Append(MVOption<T> m1, MVOption<T> m2) => m2.item.IsSome ? m2 : m1;

}
