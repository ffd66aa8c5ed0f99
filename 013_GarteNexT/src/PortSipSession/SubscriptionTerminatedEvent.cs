/*
 * Records that a presence subscription ended, as an immutable pair of subscription id and
 * timestamp. Equality, ordering and hashing all use both fields. Ordering sorts by id numerically
 * and then by time, so events for the same subscription sort by their timestamps. The IComparer
 * and IEqualityComparer overloads apply the supplied comparer only to the timestamp.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
public readonly struct SubscriptionTerminatedEvent : IEquatable<SubscriptionTerminatedEvent>, IStructuralEquatable,
    IComparable<SubscriptionTerminatedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int _subscribeId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly DateTimeOffset _time;

    public int SubscribeId => _subscribeId;

    public DateTimeOffset Time => _time;

    public SubscriptionTerminatedEvent(int subscribeId, DateTimeOffset time)
    {
        _subscribeId = subscribeId;
        _time = time;
    }

    /// <summary>
    /// Renders the value with F#'s structured %+A printf format.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<SubscriptionTerminatedEvent, string>, Unit, string, string,
            SubscriptionTerminatedEvent>("%+A")).Invoke(this);

    public int CompareTo(SubscriptionTerminatedEvent obj)
    {
        // Uses explicit less-than and greater-than tests rather than subtraction, so ids at the
        // ends of the int range cannot overflow into the wrong sign.
        int num = _subscribeId < obj._subscribeId 
            ? -1 
            : (_subscribeId > obj._subscribeId ? 1 : 0);
        return num != 0
            ? num
            : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer,
                _time, obj._time);
    }

    /// <summary>
    /// Unboxes without a type test, so a null argument or one of another type throws.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((SubscriptionTerminatedEvent)obj);

    public int CompareTo(object? obj, IComparer comp)
    {
        // The local variable has the same name as the type. The member accesses below resolve to
        // this variable, so they read the other instance's fields.
        var SubscriptionTerminatedEvent = (SubscriptionTerminatedEvent)obj;
        var num = _subscribeId < SubscriptionTerminatedEvent._subscribeId
            ? -1
            : (_subscribeId > SubscriptionTerminatedEvent._subscribeId ? 1 : 0);
        return num != 0
            ? num
            : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _time,
                SubscriptionTerminatedEvent._time);
    }

    /// <summary>
    /// Starts from 0, so the first step yields only the constant plus the time hash. The id is then
    /// added to that value shifted left by 6 and right by 2, plus the constant. Two events with the
    /// same time and ids differing by 1 therefore hash exactly 1 apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) +
                             ((num << 6) + (num >> 2)));
        num = -1640531527 + (_subscribeId + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the id first and consults the timestamp, through comp, only when the ids match.
    /// </summary>
    public bool Equals(SubscriptionTerminatedEvent obj, IEqualityComparer comp) =>
        _subscribeId == obj._subscribeId && LanguagePrimitives.HashCompare
            .GenericEqualityWithComparerIntrinsic(comp, _time, obj._time);

    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is SubscriptionTerminatedEvent SubscriptionTerminatedEvent
        && Equals(SubscriptionTerminatedEvent, comp);

    /// <summary>
    /// Uses the same field order as the comparer overload, but matches the timestamp with F#
    /// generic equality.
    /// </summary>
    public bool Equals(SubscriptionTerminatedEvent obj) => _subscribeId == obj._subscribeId &&
                                                           LanguagePrimitives.HashCompare
                                                               .GenericEqualityERIntrinsic(_time, obj._time);

    public override bool Equals(object? obj) =>
        obj is SubscriptionTerminatedEvent SubscriptionTerminatedEvent && Equals(SubscriptionTerminatedEvent);
}
