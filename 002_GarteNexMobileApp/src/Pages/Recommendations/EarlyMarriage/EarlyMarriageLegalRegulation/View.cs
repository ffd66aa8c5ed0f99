/*
 * Models the legal regulation page's view as a union with one case, Default, whose only value is a
 * single shared instance with tag 0. Equality, hashing and ordering all reduce to that integer
 * tag, so any two non-null View values compare equal. ToString and the debugger display pass the
 * value to F#'s structured printer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation;

/// <summary>
/// The legal regulation of early marriage page; its text is fixed, so the view is its one case.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Constants for matching on Tag; Default is 0, the tag stored in _unique_Default and tested by
    /// IsDefault.
    /// </summary>
    public static class Tags
    {
        public const int Default = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal View(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Created once when the type is initialised; Default returns this same object every time, so
    /// two Default values are also reference-equal.
    /// </summary>
    internal static readonly View _unique_Default = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View Default => _unique_Default;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDefault => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(View obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// The cast comes first: an argument that is not a View throws InvalidCastException, while null
    /// passes through the cast and gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj);

    /// <summary>
    /// The comparer is not used; the hash is the tag itself, which is 0 for the shared instance.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    public bool Equals(View obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
