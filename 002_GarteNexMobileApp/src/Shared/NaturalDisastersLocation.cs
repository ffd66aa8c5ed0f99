/*
 * Enumerates nine cases that carry no data, each held as one shared instance created when the type
 * is first used. A case is told apart only by its integer tag, so equality, hashing and ordering
 * all reduce to that tag: two values with the same tag are equal, hash alike and compare as zero,
 * whichever instances they are. Debugger text and ToString both go through F#'s structured %A
 * formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// A sub page of the natural disasters recommendations, in the order the topic page links them.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class NaturalDisastersLocation : IEquatable<NaturalDisastersLocation>, IStructuralEquatable, IComparable<NaturalDisastersLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Integer tags of the cases, the same numbers the constructor stores and the Is properties and
    /// CompareTo test, so a switch on Tag can use these names instead of literals.
    /// </summary>
    public static class Tags
    {
        public const int Earthquake = 0;
        public const int Floods = 1;
        public const int Fire = 2;
        public const int Landslide = 3;
        public const int Wind = 4;
        public const int Thunderstorm = 5;
        public const int Chemical = 6;
        public const int NaturalGas = 7;
        public const int Mudflow = 8;
    }

    /// <summary>
    /// The case number, 0 to 8 for the instances this type builds; it is the whole identity of a
    /// value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly gets cases only through the static properties, which
    /// return the shared instances.
    /// </summary>
    [DebuggerNonUserCode]
    internal NaturalDisastersLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each case has one instance made in a static initializer, and its property returns it, so
    /// repeated reads of Earthquake give the same reference.
    /// </summary>
    internal static readonly NaturalDisastersLocation _unique_Earthquake = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static NaturalDisastersLocation Earthquake => _unique_Earthquake;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarthquake => _tag == 0;

    internal static readonly NaturalDisastersLocation _unique_Floods = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static NaturalDisastersLocation Floods => _unique_Floods;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFloods => _tag == 1;

    internal static readonly NaturalDisastersLocation _unique_Fire = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static NaturalDisastersLocation Fire => _unique_Fire;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFire => _tag == 2;

    internal static readonly NaturalDisastersLocation _unique_Landslide = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static NaturalDisastersLocation Landslide => _unique_Landslide;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLandslide => _tag == 3;

    internal static readonly NaturalDisastersLocation _unique_Wind = new(4);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static NaturalDisastersLocation Wind => _unique_Wind;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWind => _tag == 4;

    internal static readonly NaturalDisastersLocation _unique_Thunderstorm = new(5);

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static NaturalDisastersLocation Thunderstorm => _unique_Thunderstorm;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsThunderstorm => _tag == 5;

    internal static readonly NaturalDisastersLocation _unique_Chemical = new(6);

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static NaturalDisastersLocation Chemical => _unique_Chemical;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChemical => _tag == 6;

    internal static readonly NaturalDisastersLocation _unique_NaturalGas = new(7);

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static NaturalDisastersLocation NaturalGas => _unique_NaturalGas;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalGas => _tag == 7;

    internal static readonly NaturalDisastersLocation _unique_Mudflow = new(8);

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static NaturalDisastersLocation Mudflow => _unique_Mudflow;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMudflow => _tag == 8;

    /// <summary>
    /// Backs the DebuggerDisplay attribute above, whose nq specifier shows the returned text
    /// without quotes.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NaturalDisastersLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NaturalDisastersLocation, string>, Unit, string, string, NaturalDisastersLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(NaturalDisastersLocation obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// Casts first, so an object of another type throws InvalidCastException, while null becomes a
    /// null location and compares as 1. Example: Fire.CompareTo(Wind) gives 2 - 4 = -2, so Fire
    /// sorts first.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((NaturalDisastersLocation)obj);

    /// <summary>
    /// The comparer goes unused because the tag alone decides the order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((NaturalDisastersLocation)obj);

    /// <summary>
    /// The hash is the tag itself, so Chemical hashes to 6 under any comparer, and the no-argument
    /// GetHashCode gives the same.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal only when the tags match, and null is never equal; the comparer goes unused because
    /// there is no payload.
    /// </summary>
    public bool Equals(NaturalDisastersLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    /// <summary>
    /// Any object that is not a NaturalDisastersLocation, null included, gives false rather than an
    /// error, unlike the object overload of CompareTo.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is NaturalDisastersLocation other && Equals(other, comp);

    public bool Equals(NaturalDisastersLocation obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is NaturalDisastersLocation other && Equals(other);
}
