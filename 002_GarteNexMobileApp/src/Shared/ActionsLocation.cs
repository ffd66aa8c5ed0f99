/*
 * Represents which panel is open as one of eight fixed cases, each kept in its own static readonly
 * field and returned by a static property of the same name. Callers test a value through the Is
 * properties or by switching on Tag against the Tags constants. Those constants must match the
 * numbers each static field is built with, since the Is properties compare against literal
 * numbers. Equality, hashing and ordering read only the integer tag, so any two instances with the
 * same tag are equal, and cases sort from TermsAndConditions (0) to Settings (7).
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// The panel opened over the current page. Terms and conditions and the language choice come first,
/// as they are the two panels shown before sign-in too.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class ActionsLocation : IEquatable<ActionsLocation>, IStructuralEquatable, IComparable<ActionsLocation>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Numbers for switch cases on Tag; each must equal the number given to the matching static
    /// field, or a switch and the Is property for that case disagree.
    /// </summary>
    public static class Tags
    {
        public const int TermsAndConditions = 0;
        public const int Language = 1;
        public const int Chat = 2;
        public const int Instructions = 3;
        public const int AboutUs = 4;
        public const int ContactUs = 5;
        public const int Survey = 6;
        public const int Settings = 7;
    }

    /// <summary>
    /// The only state of a case; every member below reads it and nothing writes it after
    /// construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside the assembly the eight static cases are the only instances; a new
    /// instance made inside it with an existing tag still equals the shared case.
    /// </summary>
    [DebuggerNonUserCode]
    internal ActionsLocation(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    internal static readonly ActionsLocation _unique_TermsAndConditions = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ActionsLocation TermsAndConditions => _unique_TermsAndConditions;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTermsAndConditions => _tag == 0;

    internal static readonly ActionsLocation _unique_Language = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ActionsLocation Language => _unique_Language;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLanguage => _tag == 1;

    internal static readonly ActionsLocation _unique_Chat = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ActionsLocation Chat => _unique_Chat;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChat => _tag == 2;

    /// <summary>
    /// Declared before Instructions but numbered 4; declaration order has no effect, as only the
    /// number sets the position in sorting.
    /// </summary>
    internal static readonly ActionsLocation _unique_AboutUs = new(4);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ActionsLocation AboutUs => _unique_AboutUs;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAboutUs => _tag == 4;

    internal static readonly ActionsLocation _unique_Instructions = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ActionsLocation Instructions => _unique_Instructions;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInstructions => _tag == 3;

    internal static readonly ActionsLocation _unique_ContactUs = new(5);

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static ActionsLocation ContactUs => _unique_ContactUs;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsContactUs => _tag == 5;

    internal static readonly ActionsLocation _unique_Survey = new(6);

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static ActionsLocation Survey => _unique_Survey;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSurvey => _tag == 6;

    internal static readonly ActionsLocation _unique_Settings = new(7);

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static ActionsLocation Settings => _unique_Settings;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSettings => _tag == 7;

    /// <summary>
    /// Text the debugger shows through the DebuggerDisplay attribute on the class; it uses F#
    /// printf formatting like ToString, with its own format string.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ActionsLocation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ActionsLocation, string>, Unit, string, string, ActionsLocation>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(ActionsLocation obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// Casts first, so an object of another type throws InvalidCastException, while a null passes
    /// the cast and sorts before this case.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ActionsLocation)obj);

    /// <summary>
    /// The comparer is ignored, since a tag is compared as a plain number: Chat (2) against
    /// Settings (7) gives 2 - 7 = -5.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((ActionsLocation)obj);

    /// <summary>
    /// The tag is the hash, so the eight cases hash to 0 through 7 and no two of them share a hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    /// <summary>
    /// Goes through the comparer overload, which ignores its comparer, so the result is still the
    /// tag.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Ignores the comparer like the other overloads; a null is never equal.
    /// </summary>
    public bool Equals(ActionsLocation obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    /// <summary>
    /// A null or a value of another type fails the type pattern and gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ActionsLocation other && Equals(other, comp);

    public bool Equals(ActionsLocation obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is ActionsLocation other && Equals(other);
}
