/*
 * Lists the five display languages as cases, each kept in a static readonly field and handed out
 * by a static property, with an Is property per case that tests the number in _tag. The Tags
 * constants repeat the case numbers so code can switch on Tag instead of comparing instances.
 * Because a case is only its number, changing the numbers changes both the sort order and the
 * hashes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// The language the app is shown in. The cases carry no data, so each case is one shared instance
/// and equality, ordering and hashing follow the case number.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Language : IEquatable<Language>, IStructuralEquatable, IComparable<Language>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These must stay in step with the number passed to the constructor for each static instance
    /// below.
    /// </summary>
    public static class Tags
    {
        public const int Georgian = 0;
        public const int English = 1;
        public const int Azerbaijani = 2;
        public const int Russian = 3;
        public const int Armenian = 4;
    }

    /// <summary>
    /// 0 to 4 for the five cases; this is the only state an instance has.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside the assembly the static properties are the only way to get a language.
    /// </summary>
    [DebuggerNonUserCode]
    internal Language(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    internal static readonly Language _unique_Georgian = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Language Georgian => _unique_Georgian;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGeorgian => _tag == 0;

    internal static readonly Language _unique_English = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Language English => _unique_English;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnglish => _tag == 1;

    internal static readonly Language _unique_Azerbaijani = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Language Azerbaijani => _unique_Azerbaijani;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAzerbaijani => _tag == 2;

    internal static readonly Language _unique_Russian = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Language Russian => _unique_Russian;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRussian => _tag == 3;

    internal static readonly Language _unique_Armenian = new(4);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Language Armenian => _unique_Armenian;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsArmenian => _tag == 4;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Language, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats with F# structured printing, which for a case without data yields the case name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Language, string>, Unit, string, string, Language>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(Language obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// A null argument reaches the typed overload and gives 1, and an argument of another type
    /// throws on the cast. For example, Armenian compared with Georgian gives 4 - 0 = 4, so
    /// Armenian sorts last of the five.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Language)obj);

    /// <summary>
    /// The comparer is not used, because a case compares by its number alone.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Language)obj);

    /// <summary>
    /// The hash is the case number, 0 to 4, so equal cases always hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Language obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is Language other && Equals(other, comp);

    /// <summary>
    /// Compares numbers rather than references, so a Language built inside the assembly with the
    /// same number equals the shared case.
    /// </summary>
    public bool Equals(Language obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is Language other && Equals(other);
}
