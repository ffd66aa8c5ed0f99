/*
 * Names the tab bar's three pages as a fieldless union. Each case is one shared instance created
 * when the type initializes, so Main, Recommendations and Profile always return the same object.
 * Equality, hashing and ordering all reduce to the integer tag, so each case's number fixes its
 * place: Main is 0, Recommendations is 1 and Profile is 2.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.TabBar;

/// <summary>
/// A page the tab bar links to.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class NavigationItem : IEquatable<NavigationItem>, IStructuralEquatable, IComparable<NavigationItem>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These values equal the tags given to the shared instances below, so code can switch on Tag
    /// against them.
    /// </summary>
    public static class Tags
    {
        public const int Main = 0;
        public const int Recommendations = 1;
        public const int Profile = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so code outside this assembly can get a value only through the
    /// three static properties.
    /// </summary>
    [DebuggerNonUserCode]
    internal NavigationItem(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Every access to Main returns this one object, so two Main values are also reference-equal.
    /// </summary>
    internal static readonly NavigationItem _unique_Main = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static NavigationItem Main => _unique_Main;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMain => _tag == 0;

    internal static readonly NavigationItem _unique_Recommendations = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static NavigationItem Recommendations => _unique_Recommendations;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRecommendations => _tag == 1;

    internal static readonly NavigationItem _unique_Profile = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static NavigationItem Profile => _unique_Profile;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProfile => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NavigationItem, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NavigationItem, string>, Unit, string, string, NavigationItem>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(NavigationItem obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// An argument of any other type makes the cast throw.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((NavigationItem)obj);

    /// <summary>
    /// The comparer is ignored because the tags alone decide the order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((NavigationItem)obj);

    /// <summary>
    /// The hash is the tag itself: 0, 1 or 2.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Only the tags are compared, and the comparer goes unused.
    /// </summary>
    public bool Equals(NavigationItem obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is NavigationItem other && Equals(other, comp);

    public bool Equals(NavigationItem obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is NavigationItem other && Equals(other);
}
