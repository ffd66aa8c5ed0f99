/*
 * Names where the header's back link leads as five cases that carry no data. Each case is one
 * instance kept in a static readonly field and handed out by a static property. A case is nothing
 * but its number in _tag, so Tag, the Is checks, equality, ordering and hashing all read that
 * number alone. The Tags constants repeat the numbers so callers can switch on Tag, as
 * LocationModule.ofHeaderBack does to turn a case into a location.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Header;

/// <summary>
/// Where the header's back link leads: the recommendations list, or the page of a topic from one of
/// its sub pages.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Back : IEquatable<Back>, IStructuralEquatable, IComparable<Back>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These numbers must match the ones passed to the constructor for each static instance, or a
    /// switch on Tag would pick the wrong case.
    /// </summary>
    public static class Tags
    {
        public const int Recommendations = 0;
        public const int TobaccoControl = 1;
        public const int DomesticViolence = 2;
        public const int NaturalDisasters = 3;
        public const int EarlyMarriage = 4;
    }

    /// <summary>
    /// The case number, 0 to 4, and the only state an instance has.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly gets a case only through the static properties.
    /// </summary>
    [DebuggerNonUserCode]
    internal Back(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    internal static readonly Back _unique_Recommendations = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Back Recommendations => _unique_Recommendations;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRecommendations => _tag == 0;

    internal static readonly Back _unique_TobaccoControl = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Back TobaccoControl => _unique_TobaccoControl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTobaccoControl => _tag == 1;

    internal static readonly Back _unique_DomesticViolence = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Back DomesticViolence => _unique_DomesticViolence;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolence => _tag == 2;

    internal static readonly Back _unique_NaturalDisasters = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Back NaturalDisasters => _unique_NaturalDisasters;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNaturalDisasters => _tag == 3;

    internal static readonly Back _unique_EarlyMarriage = new(4);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Back EarlyMarriage => _unique_EarlyMarriage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriage => _tag == 4;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Back, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats with F# structured printing, which for a case without data yields the case name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Back, string>, Unit, string, string, Back>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(Back obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A null argument reaches the typed overload and gives 1, and an argument of another type
    /// throws on the cast. For example, EarlyMarriage compared with TobaccoControl gives 4 - 1 = 3,
    /// so EarlyMarriage sorts after it; the difference of two numbers in 0 to 4 cannot overflow.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Back)obj);

    /// <summary>
    /// The comparer is not used, since a case compares by its number alone.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Back)obj);

    /// <summary>
    /// The hash is the case number itself, so equal cases always hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Back obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is Back other && Equals(other, comp);

    /// <summary>
    /// Compares numbers, not references, so a Back built inside the assembly with the same number
    /// still equals the shared case.
    /// </summary>
    public bool Equals(Back obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is Back other && Equals(other);
}
