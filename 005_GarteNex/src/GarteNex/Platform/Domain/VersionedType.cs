/*
 * A readonly value-type pair of a version and an item, with structural equality, ordering and
 * hashing over both fields. Each member that takes a comparer passes it to both fields. The
 * parameterless members fall back to the library's generic comparer or equality. ToString prints
 * the record through the %+A format.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// An item together with the version it was read or written at. Equality and ordering take the
/// version first, then the item.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Versioned<TVersion, TItem> : IEquatable<Versioned<TVersion, TItem>>, IStructuralEquatable, IComparable<Versioned<TVersion, TItem>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TVersion version;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TItem item;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TVersion Version
    {
        [DebuggerNonUserCode]
        get => version;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TItem Item
    {
        [DebuggerNonUserCode]
        get => item;
    }

    public Versioned(TVersion version, TItem item)
    {
        this.version = version;
        this.item = item;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Versioned<TVersion, TItem>, string>, Unit, string, string, Versioned<TVersion, TItem>>("%+A"))
            .Invoke(this);

    public int CompareTo(Versioned<TVersion, TItem> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing requires obj to be a boxed Versioned with the same type arguments; null or another
    /// type throws instead of comparing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Versioned<TVersion, TItem>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Versioned<TVersion, TItem>)obj;
        // Example: versions 1 and 2 give a negative result at once, whatever the items are; only
        // equal versions reach the item comparison.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, version, other.version);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded last to first, each step mixing the running hash shifted both ways.
        int hash = 0;
        // Item is hashed first and version second, each step adding the same fixed constant. Two
        // pairs with their field values swapped therefore generally hash differently. The running
        // hash is still 0 here, so the shift terms add nothing on this step.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, version) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Versioned<TVersion, TItem> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, version, other.version) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    /// <summary>
    /// A struct parameter always holds a value, so no null check is needed; both fields must match.
    /// </summary>
    public bool Equals(Versioned<TVersion, TItem> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(version, obj.version) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    /// <summary>
    /// A null or a boxed value of another type gives false before any field is compared.
    /// </summary>
    public override bool Equals(object obj) => obj is Versioned<TVersion, TItem> other && Equals(other);
}
