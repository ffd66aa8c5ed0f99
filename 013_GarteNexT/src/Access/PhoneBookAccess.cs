/*
 * Carries the Level of phone book use a right reaches, as an immutable struct. Ordering, equality
 * and hashing are all FSharp.Core's generic operations applied to that single Level, so two values
 * match or sort just as their Levels do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// The right to use the phone book.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PhoneBookAccess : IEquatable<PhoneBookAccess>, IStructuralEquatable, IComparable<PhoneBookAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level book;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Book
    {
        [DebuggerNonUserCode] get => book;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PhoneBookAccess))]
    public PhoneBookAccess(Level book)
    {
        this.book = book;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PhoneBookAccess, string>, Unit, string, string, PhoneBookAccess>("%+A")).Invoke(this);

    public int CompareTo(PhoneBookAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((PhoneBookAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Unboxing obj throws on a null or on a boxed value of another type.
        var other = (PhoneBookAccess)obj;
        int num;
        // The result is the generic comparison of the two Levels, made with comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, book, other.book);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so the shift terms vanish and the result is the constant plus the hash
        // of book, wrapping on overflow.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, book) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// comp is used for the Level equality, letting a caller's comparer decide.
    /// </summary>
    public bool Equals(PhoneBookAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, book, obj.book);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PhoneBookAccess other && Equals(other, comp);

    /// <summary>
    /// ER generic equality without a comparer, used by the typed Equals and by Equals(object).
    /// </summary>
    public bool Equals(PhoneBookAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(book, obj.book);

    public override bool Equals(object obj) => obj is PhoneBookAccess other && Equals(other);
}
