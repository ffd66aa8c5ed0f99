/*
 * Records when messaging-sessions access ended, as an immutable struct holding one DateTimeOffset.
 * Ordering, equality and hashing all defer to that time, so events sort chronologically and two
 * events are the same only when their times are.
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
/// Messaging sessions access was taken away at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct MessagingSessionsAccessDisabledEvent : IEquatable<MessagingSessionsAccessDisabledEvent>, IStructuralEquatable, IComparable<MessagingSessionsAccessDisabledEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MessagingSessionsAccessDisabledEvent))]
    public MessagingSessionsAccessDisabledEvent(DateTimeOffset time)
    {
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MessagingSessionsAccessDisabledEvent, string>, Unit, string, string, MessagingSessionsAccessDisabledEvent>("%+A")).Invoke(this);

    public int CompareTo(MessagingSessionsAccessDisabledEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MessagingSessionsAccessDisabledEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // obj is unboxed here; a null or a boxed value of another type throws rather than sorting.
        var other = (MessagingSessionsAccessDisabledEvent)obj;
        int num;
        // DateTimeOffset compares the UTC instant, so 10:00 at +02:00 and 08:00 at +00:00 give 0
        // here even though their clock readings differ.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // For this single field, the zero seed makes the shift terms vanish, leaving the constant
        // plus the time's hash. DateTimeOffset hashes its UTC instant, so the hash agrees with
        // equality.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// comp is passed through to the time comparison; for DateTimeOffset, the result still follows
    /// the type's own equality on the instant.
    /// </summary>
    public bool Equals(MessagingSessionsAccessDisabledEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is MessagingSessionsAccessDisabledEvent other && Equals(other, comp);

    /// <summary>
    /// DateTimeOffset equality looks at the UTC instant, not the offset, so events with equal
    /// instants but different offsets are equal.
    /// </summary>
    public bool Equals(MessagingSessionsAccessDisabledEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is MessagingSessionsAccessDisabledEvent other && Equals(other);
}
