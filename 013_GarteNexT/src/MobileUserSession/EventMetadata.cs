/*
 * Holds one timestamp as an immutable value whose equality, ordering and hashing all defer to that
 * DateTimeOffset through FSharp.Core's generic helpers. It is the whole payload of the Event cases
 * that carry only a time, and EnterPhoneNumberCommand reads its timestamp when it builds a
 * PhoneNumberEntered payload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The time an event happened, for the events that carry nothing else.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EventMetadata : IEquatable<EventMetadata>, IStructuralEquatable, IComparable<EventMetadata>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state; each equality, comparison and hash member below reads just this field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset _timestamp;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset timestamp
    {
        [DebuggerNonUserCode] get => _timestamp;
    }

    /// <summary>
    /// Keeps the fields and properties from being trimmed away, since the %A formatting in ToString
    /// reads them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventMetadata))]
    public EventMetadata(DateTimeOffset timestamp)
    {
        this._timestamp = timestamp;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EventMetadata, string>, Unit, string, string, EventMetadata>("%+A")).Invoke(this);

    public int CompareTo(EventMetadata obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument fails when unboxed to this struct, and a boxed value of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EventMetadata)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EventMetadata)obj;
        int num;
        // DateTimeOffset compares points in time, so 12:00 at +02:00 ties with 10:00 at +00:00
        // despite the different offsets.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _timestamp, other._timestamp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num starting at 0 the shift term is 0, so the hash is -1640531527 plus the
        // timestamp's hash, which DateTimeOffset bases on the UTC instant.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _timestamp) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EventMetadata obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _timestamp, obj._timestamp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EventMetadata other && Equals(other, comp);

    /// <summary>
    /// Two timestamps for the same instant are equal even when their offsets differ, matching the
    /// ordering above.
    /// </summary>
    public bool Equals(EventMetadata obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_timestamp, obj._timestamp);

    /// <summary>
    /// A null or a value of another type gives false instead of throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is EventMetadata other && Equals(other);
}
