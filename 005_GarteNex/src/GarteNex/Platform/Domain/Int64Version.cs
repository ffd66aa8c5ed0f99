/*
 * Represents a version as a single long in a one-case union struct and implements IVersion with a
 * start value, a successor step, a three-way compare and a hydrate step that keeps the local
 * version. A version starts at Initial and each Successor call adds one, so the count equals the
 * steps taken. Equality, hashing and the interface CompareTo all work on the one long through F#
 * generic primitives. The static Compare returns only the sign, as a long.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// A version that counts the events applied to a state, from 0 before the first one.
/// </summary>
[Serializable]
[Struct]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct Int64Version : IEquatable<Int64Version>, IStructuralEquatable, IComparable<Int64Version>, IComparable, IStructuralComparable, IVersion<Int64Version>
{
    /// <summary>
    /// The raw count. When a version is built only through Initial and Successor, it starts at 0
    /// and grows by 1 per step.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly long item;

    public Int64Version(long item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Int64Version NewInt64Version(long item) => new Int64Version(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public long Item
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

    /// <summary>
    /// Uses a bounded %A format for the debugger view, separate from the plain %+A used by
    /// ToString.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Int64Version, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<Int64Version, string>, Unit, string, string, Int64Version>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Boxes obj and routes it through the comparer overload, so the result is the ordering of the
    /// two counts: the lower count sorts first.
    /// </summary>
    public int CompareTo(Int64Version obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Int64Version)obj);

    public int CompareTo(object obj, IComparer comp) =>
        LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, ((Int64Version)obj).item);

    /// <summary>
    /// The shift terms act on the constant 0 and add nothing, so the hash is just the fixed offset
    /// plus the hash of the count.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((0 << 6) + (0 >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is Int64Version other && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, other.item);

    public bool Equals(Int64Version obj) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is Int64Version other && Equals(other);

    /// <summary>
    /// The version of a state before any event.
    /// </summary>
    public static Int64Version Initial => new Int64Version(0L);

    /// <summary>
    /// Example: a version of 4 yields 5. The struct argument is a copy, so the caller's value is
    /// left as it was.
    /// </summary>
    public static Int64Version Successor(Int64Version version) => new Int64Version(version.item + 1L);

    /// <summary>
    /// -1, 0 or 1; computed without subtracting, so extreme values cannot overflow.
    /// </summary>
    public static long Compare(Int64Version leftVersion, Int64Version rightVersion) =>
        (leftVersion.item > rightVersion.item ? 1L : 0L) - (leftVersion.item < rightVersion.item ? 1L : 0L);

    /// <summary>
    /// A plain counter carries all it has, so the informative version adds nothing.
    /// </summary>
    public static Int64Version Hydrate(Int64Version version, Int64Version informativeVersion) => version;

}
