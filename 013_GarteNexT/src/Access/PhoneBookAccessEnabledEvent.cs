/*
 * Records a grant of phone book access as an immutable struct holding the Level reached and the
 * DateTimeOffset of the grant. Ordering sorts by Level first and falls back to time only on a tie,
 * so events do not sort chronologically across different levels. Equality needs both fields to
 * match, and the hash folds both fields together.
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
/// Phone book access was given at Time, reaching as far as Book.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PhoneBookAccessEnabledEvent : IEquatable<PhoneBookAccessEnabledEvent>, IStructuralEquatable, IComparable<PhoneBookAccessEnabledEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level book;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Book
    {
        [DebuggerNonUserCode] get => book;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PhoneBookAccessEnabledEvent))]
    public PhoneBookAccessEnabledEvent(Level book, DateTimeOffset time)
    {
        this.book = book;
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PhoneBookAccessEnabledEvent, string>, Unit, string, string, PhoneBookAccessEnabledEvent>("%+A")).Invoke(this);

    public int CompareTo(PhoneBookAccessEnabledEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((PhoneBookAccessEnabledEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // obj is unboxed, so a null or a value of another type throws.
        var other = (PhoneBookAccessEnabledEvent)obj;
        int num;
        // Example: two events with equal Levels but times of 09:00 and 10:00 UTC reach the time
        // comparison and give a negative value; differing Levels return at once and the times are
        // never read.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, book, other.book);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Time is hashed first and book second, the reverse of the comparison order. The second
        // step feeds the first result back in through num << 6 and num >> 2, so swapping field
        // values usually changes the hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, book) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits: when the Levels differ, the times are not compared.
    /// </summary>
    public bool Equals(PhoneBookAccessEnabledEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, book, obj.book)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PhoneBookAccessEnabledEvent other && Equals(other, comp);

    /// <summary>
    /// Same field order as the comparer form, but with FSharp.Core's ER equality and no comparer;
    /// times count as equal when their UTC instants match.
    /// </summary>
    public bool Equals(PhoneBookAccessEnabledEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(book, obj.book)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is PhoneBookAccessEnabledEvent other && Equals(other);
}
