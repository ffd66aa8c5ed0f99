/*
 * Lists the kinds of address as a three-case F#-style union whose cases carry no data. Each case
 * is one shared instance created when the type loads. Callers get the cases from the Home, Work
 * and Other properties, or test them with IsHome, IsWork and IsOther. Tags exposes the case
 * numbers as constants for switch statements. Every comparison and hash reduces to the integer
 * tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// What an address in a user's profile is: home, work or another place. No case carries data, so
/// equality, ordering and hashing follow the case number alone; AddressTypeModule.cases lists them
/// in order.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class AddressType : IEquatable<AddressType>, IStructuralEquatable, IComparable<AddressType>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These values match _tag and the case order, so Tags.Work equals Work.Tag.
    /// </summary>
    public static class Tags
    {
        public const int Home = 0;
        public const int Work = 1;
        public const int Other = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AddressType))]
    [DebuggerNonUserCode]
    internal AddressType(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// One instance per case, returned by the case properties. Equality still checks the tag rather
    /// than the reference.
    /// </summary>
    internal static readonly AddressType _unique_Home = new(0);
    internal static readonly AddressType _unique_Work = new(1);
    internal static readonly AddressType _unique_Other = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static AddressType Home => _unique_Home;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static AddressType Work => _unique_Work;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static AddressType Other => _unique_Other;

    public bool IsHome => _tag == 0;
    public bool IsWork => _tag == 1;
    public bool IsOther => _tag == 2;

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressType, string>, Unit, string, string, AddressType>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(AddressType obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A null argument casts to null and gives 1. A non-AddressType object throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AddressType)obj);

    /// <summary>
    /// Goes through the typed overload, so Other against Home gives 2 - 0 = 2. Tags 0 to 2 keep the
    /// difference between -2 and 2.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((AddressType)obj);

    /// <summary>
    /// The hash is the case number itself: Home hashes to 0, Work to 1 and Other to 2.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AddressType obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressType other && Equals(other, comp);

    /// <summary>
    /// A null argument is unequal to every case.
    /// </summary>
    public bool Equals(AddressType obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is AddressType other && Equals(other);
}
