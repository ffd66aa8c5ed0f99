/*
 * Names four tobacco-control sub pages as a fieldless union, with one shared instance per case.
 * Equality, hashing and ordering all come from the integer tag: Law is 0, Prohibition 1,
 * QuitSmoking 2 and TobaccoInfluence 3. Sorting with CompareTo yields that order. For example,
 * Law.CompareTo(TobaccoInfluence) gives 0 - 3 = -3, so Law comes first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// A sub page of the tobacco control recommendations, in the order the topic page links them.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class TobaccoControlLocation : IEquatable<TobaccoControlLocation>, IStructuralEquatable, IComparable<TobaccoControlLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These constants match the numbers passed to the shared instances, so a switch on Tag can use
    /// them.
    /// </summary>
    public static class Tags
    {
        public const int Law = 0;
        public const int Prohibition = 1;
        public const int QuitSmoking = 2;
        public const int TobaccoInfluence = 3;
    }

    /// <summary>
    /// This is the only state an instance holds. Every member below reads it alone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so code outside this assembly gets values only through the four
    /// static properties.
    /// </summary>
    [DebuggerNonUserCode]
    internal TobaccoControlLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Created once at type initialization and returned on every access, so Law values are also
    /// reference-equal.
    /// </summary>
    internal static readonly TobaccoControlLocation _unique_Law = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static TobaccoControlLocation Law => _unique_Law;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLaw => _tag == 0;

    internal static readonly TobaccoControlLocation _unique_Prohibition = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static TobaccoControlLocation Prohibition => _unique_Prohibition;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProhibition => _tag == 1;

    internal static readonly TobaccoControlLocation _unique_QuitSmoking = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static TobaccoControlLocation QuitSmoking => _unique_QuitSmoking;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQuitSmoking => _tag == 2;

    internal static readonly TobaccoControlLocation _unique_TobaccoInfluence = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static TobaccoControlLocation TobaccoInfluence => _unique_TobaccoInfluence;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTobaccoInfluence => _tag == 3;

    /// <summary>
    /// Serves the DebuggerDisplay attribute on the class and is hidden from user-code stepping.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TobaccoControlLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TobaccoControlLocation, string>, Unit, string, string, TobaccoControlLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(TobaccoControlLocation obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// An argument of any other type makes the cast throw.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TobaccoControlLocation)obj);

    /// <summary>
    /// The comparer is ignored because the tags alone decide the order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((TobaccoControlLocation)obj);

    /// <summary>
    /// The hash is the tag, so it is always between 0 and 3.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Only the tags are compared, and the comparer goes unused.
    /// </summary>
    public bool Equals(TobaccoControlLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TobaccoControlLocation other && Equals(other, comp);

    public bool Equals(TobaccoControlLocation obj) => obj is not null && _tag == obj._tag;

    /// <summary>
    /// A non-TobaccoControlLocation argument or null gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is TobaccoControlLocation other && Equals(other);
}
