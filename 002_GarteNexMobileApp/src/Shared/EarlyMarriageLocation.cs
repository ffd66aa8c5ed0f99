/*
 * Defines four fixed cases, each a single shared instance that holds only a case number from 0 to
 * 3. Code picks a case through the static properties and tells cases apart with the Is properties
 * or by switching on Tag against the Tags constants. Equality, hash and order compare those
 * numbers and nothing else.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// A sub page of the early marriage recommendations, in the order the topic page links them.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class EarlyMarriageLocation : IEquatable<EarlyMarriageLocation>, IStructuralEquatable, IComparable<EarlyMarriageLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These values have to match the constructor arguments and the CompilationMapping numbers
    /// below. Otherwise a switch on Tag would pick the wrong case.
    /// </summary>
    public static class Tags
    {
        public const int WhatIsEarlyMarriage = 0;
        public const int EarlyMarriageLegalRegulation = 1;
        public const int WhatToDoEarlyMarriageRisk = 2;
        public const int EarlyMarriageOffenderPunishment = 3;
    }

    /// <summary>
    /// The whole identity of a value; every comparison member below reads only this.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so other assemblies can obtain values only through the four static properties.
    /// </summary>
    [DebuggerNonUserCode]
    internal EarlyMarriageLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Created once at type initialisation, so repeated reads of the property give back the very
    /// same object.
    /// </summary>
    internal static readonly EarlyMarriageLocation _unique_WhatIsEarlyMarriage = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EarlyMarriageLocation WhatIsEarlyMarriage => _unique_WhatIsEarlyMarriage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatIsEarlyMarriage => _tag == 0;

    internal static readonly EarlyMarriageLocation _unique_EarlyMarriageLegalRegulation = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EarlyMarriageLocation EarlyMarriageLegalRegulation => _unique_EarlyMarriageLegalRegulation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriageLegalRegulation => _tag == 1;

    internal static readonly EarlyMarriageLocation _unique_WhatToDoEarlyMarriageRisk = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static EarlyMarriageLocation WhatToDoEarlyMarriageRisk => _unique_WhatToDoEarlyMarriageRisk;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatToDoEarlyMarriageRisk => _tag == 2;

    internal static readonly EarlyMarriageLocation _unique_EarlyMarriageOffenderPunishment = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static EarlyMarriageLocation EarlyMarriageOffenderPunishment => _unique_EarlyMarriageOffenderPunishment;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEarlyMarriageOffenderPunishment => _tag == 3;

    /// <summary>
    /// Feeds the DebuggerDisplay attribute through F# structured %A formatting.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EarlyMarriageLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints through the same F# %A machinery as the debugger view.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EarlyMarriageLocation, string>, Unit, string, string, EarlyMarriageLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(EarlyMarriageLocation obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// Casting null yields null, which the typed overload ranks above, returning 1. A non-null
    /// object of another type throws InvalidCastException. For example,
    /// EarlyMarriageOffenderPunishment against WhatIsEarlyMarriage gives 3 - 0 = 3.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EarlyMarriageLocation)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((EarlyMarriageLocation)obj);

    /// <summary>
    /// The comparer is ignored and the case number is the hash, so WhatToDoEarlyMarriageRisk hashes
    /// to 2.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Distinct objects with the same number are equal, since only the numbers are checked.
    /// </summary>
    public bool Equals(EarlyMarriageLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is EarlyMarriageLocation other && Equals(other, comp);

    public bool Equals(EarlyMarriageLocation obj) => obj is not null && _tag == obj._tag;

    /// <summary>
    /// Null or a value of another type is unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is EarlyMarriageLocation other && Equals(other);
}
