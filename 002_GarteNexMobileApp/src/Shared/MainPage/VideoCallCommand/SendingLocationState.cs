/*
 * Immutable pair of an acquired geolocation and a timestamp, with structural equality, hashing and
 * ordering over both fields. Ordering and equality read location first and time second. The hash
 * folds in time first and location second, and equal values still hash alike because both fields
 * feed the hash.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand;

/// <summary>
/// The location got, being sent before the call, and when it was got.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendingLocationState : IEquatable<SendingLocationState>, IStructuralEquatable, IComparable<SendingLocationState>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.Shared.AcquiredGeolocation location;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    public SendingLocationState(GarteNex.Shared.AcquiredGeolocation location, DateTimeOffset time)
    {
        this.location = location;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GarteNex.Shared.AcquiredGeolocation Location => location;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time => time;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendingLocationState, string>, Unit, string, string, SendingLocationState>("%+A")).Invoke(this);

    public int CompareTo(SendingLocationState obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((SendingLocationState)obj);

    /// <summary>
    /// Casts first, so a non-SendingLocationState argument throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((SendingLocationState)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendingLocationState obj, IComparer comp)
    {
        // Null sorts below any instance.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Location decides the order; time is read only when the two locations compare equal.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.AcquiredGeolocation>(comp, location, obj.location);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Time enters first: from seed 0 the hash becomes -1640531527 plus the time hash. That
        // result is shifted and mixed into the location step below, so swapping these two lines
        // changes hash values but not equality.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.AcquiredGeolocation>(comp, location) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits, so time is compared only when the locations match under comp.
    /// </summary>
    public bool Equals(SendingLocationState obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.AcquiredGeolocation>(comp, location, obj.location)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendingLocationState other && Equals(other, comp);

    /// <summary>
    /// Comparer-free path with the same field order; when adding a field, keep this, the comparer
    /// overload and GetHashCode in step.
    /// </summary>
    public bool Equals(SendingLocationState obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.AcquiredGeolocation>(location, obj.location)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(time, obj.time);

    public override bool Equals(object obj) => obj is SendingLocationState other && Equals(other);
}
