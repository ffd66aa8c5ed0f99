/*
 * Defines six fixed cases, each a single shared instance that carries only a case number from 0 to
 * 5. Callers pick a case from the static properties and test it with the Is properties or by
 * switching on Tag against the Tags constants. Equality, hashing and ordering all come down to
 * comparing those numbers, so two values with the same number behave as the same case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// A sub page of the domestic violence recommendations, in the order the topic page links them.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class DomesticViolenceLocation : IEquatable<DomesticViolenceLocation>, IStructuralEquatable, IComparable<DomesticViolenceLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant must equal the number its case passes to the constructor and names in its
    /// CompilationMapping attribute, because a switch on Tag using these constants relies on that
    /// match.
    /// </summary>
    public static class Tags
    {
        public const int WhatIsDomesticViolence = 0;
        public const int DomesticViolenceVariations = 1;
        public const int WhatToDo = 2;
        public const int Violator = 3;
        public const int PublicServices = 4;
        public const int HotLine = 5;
    }

    /// <summary>
    /// The only state a value holds; equality, hash and order read nothing else.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside this assembly cannot create a value with a number outside 0 to 5.
    /// </summary>
    [DebuggerNonUserCode]
    internal DomesticViolenceLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Built once when the type is initialised, so every read of WhatIsDomesticViolence returns
    /// this same object and a reference check also tells cases apart.
    /// </summary>
    internal static readonly DomesticViolenceLocation _unique_WhatIsDomesticViolence = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static DomesticViolenceLocation WhatIsDomesticViolence => _unique_WhatIsDomesticViolence;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatIsDomesticViolence => _tag == 0;

    internal static readonly DomesticViolenceLocation _unique_DomesticViolenceVariations = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static DomesticViolenceLocation DomesticViolenceVariations => _unique_DomesticViolenceVariations;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDomesticViolenceVariations => _tag == 1;

    internal static readonly DomesticViolenceLocation _unique_WhatToDo = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static DomesticViolenceLocation WhatToDo => _unique_WhatToDo;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWhatToDo => _tag == 2;

    internal static readonly DomesticViolenceLocation _unique_Violator = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static DomesticViolenceLocation Violator => _unique_Violator;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsViolator => _tag == 3;

    internal static readonly DomesticViolenceLocation _unique_PublicServices = new(4);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static DomesticViolenceLocation PublicServices => _unique_PublicServices;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPublicServices => _tag == 4;

    internal static readonly DomesticViolenceLocation _unique_HotLine = new(5);

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static DomesticViolenceLocation HotLine => _unique_HotLine;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsHotLine => _tag == 5;

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class by rendering the value with F# structured
    /// %A printing.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DomesticViolenceLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses the same F# structured printing as the debugger view, so the text names the case.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DomesticViolenceLocation, string>, Unit, string, string, DomesticViolenceLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(DomesticViolenceLocation obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A null argument casts to null and takes the null branch, giving 1. An object of another type
    /// makes the cast throw InvalidCastException. For example, Violator against WhatToDo gives 3 -
    /// 2 = 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DomesticViolenceLocation)obj);

    /// <summary>
    /// The comparer is never consulted, because a bare case number needs no nested comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((DomesticViolenceLocation)obj);

    /// <summary>
    /// The hash is the case number itself, so HotLine hashes to 5 whatever comparer is passed, and
    /// equal cases always hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Only the numbers are compared, so two distinct objects holding the same number count as
    /// equal.
    /// </summary>
    public bool Equals(DomesticViolenceLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is DomesticViolenceLocation other && Equals(other, comp);

    public bool Equals(DomesticViolenceLocation obj) => obj is not null && _tag == obj._tag;

    /// <summary>
    /// Null or any object of another type is unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is DomesticViolenceLocation other && Equals(other);
}
