/*
 * Wraps an immutable F# set in a single-case value so that sets can be combined as a monoid: Empty
 * is the identity and Append takes the union of both sets. Every member reads the set through
 * Item, which turns the null field of a default value into the empty set. As a result,
 * default(MSet<T>) and Empty compare, hash and test as equal. Ordering, hashing and equality are
 * handed to F#'s structural generic operations on the set.
 */
using System;
using System.Collections;
using System.Diagnostics;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// A set that outputs can be appended with, as MList is for lists: the empty set is the unit and
/// appending joins the two sets. The app output carries the chat messages shown unread in one.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct MSet<T> : IEquatable<MSet<T>>, IStructuralEquatable, IComparable<MSet<T>>, IComparable, IStructuralComparable, IMonoid<MSet<T>>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpSet<T> item;

    /// <summary>
    /// Stores the set without checks; a null argument later reads as empty through Item.
    /// </summary>
    public MSet(FSharpSet<T> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static MSet<T> NewMSet(FSharpSet<T> item) => new MSet<T>(item);

    /// <summary>
    /// default(MSet) holds no set; it reads as the empty set.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public FSharpSet<T> Item => item ?? SetModule.Empty<T>();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MSet<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MSet<T>, string>, Unit, string, string, MSet<T>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the value and uses F#'s generic comparer, so the order follows the structural
    /// comparison of the two sets.
    /// </summary>
    public int CompareTo(MSet<T> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MSet<T>)obj);

    /// <summary>
    /// Unboxes obj to MSet&lt;T&gt;, so passing any other type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Item, ((MSet<T>)obj).Item);

    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is MSet<T> other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Item, other.Item);

    /// <summary>
    /// Uses F#'s equivalence-relation form of generic equality, while the overload above defers to
    /// the comparer it is given.
    /// </summary>
    public bool Equals(MSet<T> obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Item, obj.Item);

    public override bool Equals(object obj) => obj is MSet<T> other && Equals(other);

    /// <summary>
    /// The identity of Append: appending Empty on either side leaves the elements unchanged.
    /// </summary>
    public static MSet<T> Empty => new MSet<T>(SetModule.Empty<T>());

    /// <summary>
    /// Union drops duplicates and ignores argument order, e.g. {1,2} appended with {2,3} gives
    /// {1,2,3}.
    /// </summary>
    public static MSet<T> Append(MSet<T> m1, MSet<T> m2) => new MSet<T>(SetModule.Union(m1.Item, m2.Item));
}
