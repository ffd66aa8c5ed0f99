/*
 * Defines the failure union for a location request, with one case, Other, that holds a message
 * string. It is the error type inside the CommandEvent carried by Event.GetCommand and inside the
 * CommandState kept in State. Values store a case number in _tag. Equality, hashing and ordering
 * compare that number first and then call the virtual field methods, which Other overrides to
 * compare its string.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Geolocation.GetCommand;

/// <summary>
/// Why the location could not be had; Other carries the message of the failure.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Error : IEquatable<Error>, IStructuralEquatable, IComparable<Error>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers as constants. Other is 0, the value its constructor passes to the base.
    /// </summary>
    public static class Tags
    {
        public const int Other = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Error(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Builds the Other case, since the case constructor is internal. The message is stored as
    /// given, with no check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Error NewOther(string item) => new Other(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOther => _tag == 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Error, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Error, string>, Unit, string, string, Error>("%+A")).Invoke(this);

    public int CompareTo(Error obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-Error argument throws InvalidCastException. A null argument passes the cast and
    /// compares greater, giving 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Error)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Error)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Error obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Neutral defaults that apply once the tags match. Other overrides each of them to compare its
    /// message.
    /// </summary>
    internal virtual int CompareFields(Error obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Error obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Error obj) => true;

    /// <summary>
    /// Tag 0 makes the shift term (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0, so this is -1640531527 plus
    /// HashFields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test runs first, so the cast to Other inside EqualsFields cannot fail.
    /// </summary>
    public bool Equals(Error obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Error other && Equals(other, comp);

    public bool Equals(Error obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Error other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Other : Error
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DebuggerNonUserCode]
        internal Other(string item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string Item => item;

        /// <summary>
        /// F# generic comparison of the two messages under comp. With the default comparer, strings
        /// are ordered ordinally, so "B" (66) sorts before "a" (97).
        /// </summary>
        internal override int CompareFields(Error obj, IComparer comp)
        {
            var other = (Other)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, item, other.item);
        }

        /// <summary>
        /// hash starts at 0, so the result is -1640531527 plus the message's hash under comp.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Error obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string>(comp, item, ((Other)obj).item);

        /// <summary>
        /// Plain F# string equality of the two messages, which is case-sensitive, so "Denied" and
        /// "denied" differ.
        /// </summary>
        internal override bool EqualsFields(Error obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(item, ((Other)obj).item);
    }
}
