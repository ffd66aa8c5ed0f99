/*
 * Models a one-case union, Required, as a single shared instance. Callers that ask for Required
 * get the same object each time. A value is identified by its integer tag alone, because there is
 * no payload. Equality compares tags, the hash is the tag itself and ordering subtracts one tag
 * from the other.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// A field that must be filled is empty.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class RequiredError : IEquatable<RequiredError>, IStructuralEquatable, IComparable<RequiredError>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        /// <summary>
        /// The shared instance is built with the literal 0 and IsRequired tests the literal 0, so
        /// changing this constant alone would leave them out of step.
        /// </summary>
        public const int Required = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal RequiredError(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// The shared Required value, built once when the type is initialised; every read of Required
    /// returns this object.
    /// </summary>
    internal static readonly RequiredError edg = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static RequiredError Required => edg;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRequired => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RequiredError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RequiredError, string>, Unit, string, string, RequiredError>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(RequiredError obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// null casts to a null RequiredError and gives 1; an argument of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RequiredError)obj);

    /// <summary>
    /// The supplied comparer is ignored, so tags alone decide the order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((RequiredError)obj);

    /// <summary>
    /// Returns the tag, so the shared Required value hashes to 0 under any comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(RequiredError obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is RequiredError other && Equals(other, comp);

    public bool Equals(RequiredError obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is RequiredError other && Equals(other);
}
