/*
 * Records that sending the location failed, as an immutable value holding the error kind and the
 * instant. Equality, hashing and ordering are structural over both fields through FSharp.Core's
 * generic helpers. The reducer uses only Time from this event, when it moves a call from sending
 * its location to calling and keeps the SendingLocationState as the skipped-from-sending previous
 * step.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.CallCommand;

/// <summary>
/// Why the location could not be sent before the call, and when.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct LocationSendFailedEvent : IEquatable<LocationSendFailedEvent>, IStructuralEquatable, IComparable<LocationSendFailedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Field 0; with the single defined enum member on both sides, comparison always ties here and
    /// falls through to time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly LocationSendError error;

    /// <summary>
    /// Two times naming the same instant under different offsets compare and hash as equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// Any DateTimeOffset is accepted; no range is checked.
    /// </summary>
    public LocationSendFailedEvent(LocationSendError error, DateTimeOffset time)
    {
        this.error = error;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public LocationSendError Error => error;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time => time;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocationSendFailedEvent, string>, Unit, string, string, LocationSendFailedEvent>("%+A")).Invoke(this);

    public int CompareTo(LocationSendFailedEvent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast throws for null or for a value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((LocationSendFailedEvent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((LocationSendFailedEvent)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(LocationSendFailedEvent obj, IComparer comp)
    {
        int result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocationSendError>(comp, error, obj.error);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Time is hashed before error; from 0 the first step gives -1640531527 plus the time's
        // hash, and the second step mixes that by shifting it left 6 and right 2.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LocationSendError>(comp, error) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both fields must match; the error is checked first, so a differing error skips the time
    /// check.
    /// </summary>
    public bool Equals(LocationSendFailedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LocationSendError>(comp, error, obj.error)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is LocationSendFailedEvent other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality; for these field types it agrees with the comparer form under
    /// the default comparer.
    /// </summary>
    public bool Equals(LocationSendFailedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LocationSendError>(error, obj.error)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(time, obj.time);

    public override bool Equals(object obj) => obj is LocationSendFailedEvent other && Equals(other);
}
