/*
 * Models a format fault as a union with one case, Format, which carries no payload; the Format
 * property hands out the one instance kept in edh. Comparison, equality and hashing use only the
 * case number.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// A field holds text of the wrong form.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class FormatError : IEquatable<FormatError>, IStructuralEquatable, IComparable<FormatError>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int Format = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal FormatError(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Created once when the type initializes; Format returns it instead of building a new value.
    /// </summary>
    internal static readonly FormatError edh = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static FormatError Format => edh;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFormat => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FormatError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FormatError, string>, Unit, string, string, FormatError>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(FormatError obj) => obj is null ? 1 : _tag - obj._tag;

    public int CompareTo(object obj) => CompareTo((FormatError)obj);

    /// <summary>
    /// The comparer is ignored, as there is no payload to pass it to; an argument that is not a
    /// FormatError throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((FormatError)obj);

    /// <summary>
    /// The hash is the case number itself, so Format hashes to 0, in line with Equals, which also
    /// looks only at the tag.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(FormatError obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is FormatError other && Equals(other, comp);

    public bool Equals(FormatError obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is FormatError other && Equals(other);
}
