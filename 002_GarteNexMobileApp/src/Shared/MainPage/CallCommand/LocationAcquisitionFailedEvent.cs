/*
 * Records a failed attempt to get the location as an immutable value that pairs the error kind
 * with the instant it happened. Equality, hashing and ordering are structural over both fields
 * through FSharp.Core's generic helpers, so two events match only when error and time both match.
 * The overloads that take an IComparer or IEqualityComparer pass it down to each field, and the
 * parameterless ones use the library defaults. The reducer reads only Time from this event, to
 * stamp the calling step it moves the call to.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.CallCommand;

/// <summary>
/// Why the location for the emergency call could not be had, and when.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct LocationAcquisitionFailedEvent : IEquatable<LocationAcquisitionFailedEvent>, IStructuralEquatable, IComparable<LocationAcquisitionFailedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Field 0, so comparison looks at it before time; with the enum's single defined member on
    /// both sides it ties and time decides.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly LocationAcquisitionError error;

    /// <summary>
    /// Compared and matched as a DateTimeOffset, so two times that name the same instant under
    /// different offsets are equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    public LocationAcquisitionFailedEvent(LocationAcquisitionError error, DateTimeOffset time)
    {
        this.error = error;
        this.time = time;
    }

    /// <summary>
    /// Index 0 here and 1 on Time give the record's field order to FSharp.Core reflection and to
    /// the %+A printing in ToString.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public LocationAcquisitionError Error => error;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time => time;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocationAcquisitionFailedEvent, string>, Unit, string, string, LocationAcquisitionFailedEvent>("%+A")).Invoke(this);

    public int CompareTo(LocationAcquisitionFailedEvent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null or a value of another type throws instead of returning a number.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((LocationAcquisitionFailedEvent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((LocationAcquisitionFailedEvent)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(LocationAcquisitionFailedEvent obj, IComparer comp)
    {
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationAcquisitionError>(comp, error, obj.error);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Time is folded in before error, the reverse of declaration order. Starting from 0 the
        // shift terms are 0, so this step gives -1640531527 plus the time's hash; the next step
        // shifts that result left by 6 and right by 2 before adding the error's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationAcquisitionError>(comp, error) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(LocationAcquisitionFailedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationAcquisitionError>(comp, error, obj.error)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is LocationAcquisitionFailedEvent other && Equals(other, comp);

    /// <summary>
    /// Uses the equivalence-relation form rather than a caller's comparer; it differs from the
    /// other form only for floating-point values, which neither field holds.
    /// </summary>
    public bool Equals(LocationAcquisitionFailedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationAcquisitionError>(error, obj.error)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(time, obj.time);

    public override bool Equals(object obj) => obj is LocationAcquisitionFailedEvent other && Equals(other);
}
