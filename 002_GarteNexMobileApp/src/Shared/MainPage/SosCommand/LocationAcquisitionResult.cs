/*
 * Pairs a time with an FSharpResult holding either an acquired geolocation or a
 * LocationAcquisitionError. It is an immutable sealed class. Equality and ordering look at the
 * time first and then at the result, while the hash folds the result in first. Because it is a
 * reference type, its typed methods handle null: comparison returns 1 and equality returns false.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.SosCommand;

/// <summary>
/// The outcome of getting the location for the SOS, and when it came.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LocationAcquisitionResult : IEquatable<LocationAcquisitionResult>, IStructuralEquatable, IComparable<LocationAcquisitionResult>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Holds the time passed to the constructor, exposed through Time. It is the first key in
    /// ordering and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset crg;

    /// <summary>
    /// Holds the outcome passed to the constructor, exposed through Result. It is consulted only
    /// when the times tie.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError> crh;

    /// <summary>
    /// Both arguments are value types, so neither field can be null and no checks are needed.
    /// </summary>
    public LocationAcquisitionResult(DateTimeOffset time, FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError> result)
    {
        this.crg = time;
        this.crh = result;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time => crg;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError> Result => crh;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocationAcquisitionResult, string>, Unit, string, string, LocationAcquisitionResult>("%+A")).Invoke(this);

    public int CompareTo(LocationAcquisitionResult obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument passes the cast and yields 1. An argument of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((LocationAcquisitionResult)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((LocationAcquisitionResult)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(LocationAcquisitionResult obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Example: for equal times, the result decides. Two Ok values then order by their
        // geolocations.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, crg, obj.crg);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError>>(comp, crh, obj.crh);
    }

    /// <summary>
    /// The fold starts at 0, so step one gives -1640531527 + H(result). Step two adds H(time) and
    /// the shifted first value on top, so both fields change the hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError>>(comp, crh) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, crg) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument gives false. After that the time is checked first, and the result only if
    /// the times match.
    /// </summary>
    public bool Equals(LocationAcquisitionResult obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, crg, obj.crg)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError>>(comp, crh, obj.crh);

    public bool Equals(object obj, IEqualityComparer comp) => obj is LocationAcquisitionResult other && Equals(other, comp);

    public bool Equals(LocationAcquisitionResult obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(crg, obj.crg)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<GarteNex.Shared.AcquiredGeolocation, LocationAcquisitionError>>(crh, obj.crh);

    public override bool Equals(object obj) => obj is LocationAcquisitionResult other && Equals(other);
}
