/*
 * Holds the one timestamp at which an SOS began, as an immutable value with equality, hashing,
 * ordering and printing built on the F# core library's generic helpers. Every comparison, hash and
 * equality member reduces to the single time field, so two events are equal and ordered exactly as
 * their times are.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.SosCommand;

/// <summary>
/// When the SOS was started.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct StartedEvent : IEquatable<StartedEvent>, IStructuralEquatable, IComparable<StartedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    public StartedEvent(DateTimeOffset time)
    {
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time => time;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StartedEvent, string>, Unit, string, string, StartedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by time alone through the F# generic comparer, so an earlier start sorts first.
    /// </summary>
    public int CompareTo(StartedEvent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing null or a boxed value of another type throws here instead of returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((StartedEvent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((StartedEvent)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(StartedEvent obj, IComparer comp)
    {
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Because hash starts at 0, the shift term adds nothing, so the result is the constant
        // plus the time's hash. For example, a time hash of 10 gives -1640531517.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, time) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StartedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StartedEvent other && Equals(other, comp);

    /// <summary>
    /// Uses the library's equivalence-relation equality, while the overload above defers to the
    /// comparer it is given.
    /// </summary>
    public bool Equals(StartedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(time, obj.time);

    /// <summary>
    /// False for null or for any object that is not a StartedEvent.
    /// </summary>
    public override bool Equals(object obj) => obj is StartedEvent other && Equals(other);
}
