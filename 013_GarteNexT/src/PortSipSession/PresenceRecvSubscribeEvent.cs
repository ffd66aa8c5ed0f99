/*
 * Holds one incoming presence subscription request as an immutable value: a numeric subscription
 * id, the requester's display name and address, a subject and the time it was recorded. Equality,
 * ordering and hashing are implemented by hand over all five fields, which keeps them consistent
 * for sorting and for use as dictionary keys. Ordering compares the id numerically first, then the
 * three strings ordinally, and falls back to the timestamp only when everything else ties. The
 * overloads that accept an IComparer or IEqualityComparer apply it only to the timestamp.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
public readonly struct PresenceRecvSubscribeEvent : IEquatable<PresenceRecvSubscribeEvent>, IStructuralEquatable,
    IComparable<PresenceRecvSubscribeEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The id is the primary sort key. Two requests with different ids never compare equal,
    /// whatever their other contents.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int _subscribeId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _fromDisplayName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string _from;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string _subject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly DateTimeOffset _time;

    public int SubscribeId => _subscribeId;

    public string FromDisplayName => _fromDisplayName;

    public string From => _from;

    public string Subject => _subject;

    public DateTimeOffset Time => _time;

    /// <summary>
    /// Stores its arguments without checks: any string may be null, and subscribeId may be zero or
    /// negative.
    /// </summary>
    public PresenceRecvSubscribeEvent(int subscribeId, string fromDisplayName, string from, string subject,
        DateTimeOffset time)
    {
        _subscribeId = subscribeId;
        _fromDisplayName = fromDisplayName;
        _from = from;
        _subject = subject;
        _time = time;
    }

    /// <summary>
    /// Renders the value with F#'s structured %+A printf format.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<PresenceRecvSubscribeEvent, string>, Unit, string, string,
            PresenceRecvSubscribeEvent>("%+A")).Invoke(this);

    /// <summary>
    /// The id is compared with explicit less-than and greater-than tests rather than by
    /// subtraction, so extreme values such as int.MinValue against 1 still give -1 instead of an
    /// overflowed sign.
    /// </summary>
    public int CompareTo(PresenceRecvSubscribeEvent obj)
    {
        int num = _subscribeId < obj._subscribeId 
            ? -1 
            : (_subscribeId > obj._subscribeId ? 1 : 0);

        if (num != 0)
        {
            return num;
        }

        // Each string tier is compared ordinally and returns on the first difference, with null
        // sorting before any non-null string.
        int num1 = string.CompareOrdinal(_fromDisplayName, obj._fromDisplayName);
        if (num1 != 0)
        {
            return num1;
        }

        int num2 = string.CompareOrdinal(_from, obj._from);
        if (num2 != 0)
        {
            return num2;
        }

        // num2 is reused for the subject. The timestamp breaks ties only when the id and all three
        // strings match.
        num2 = string.CompareOrdinal(_subject, obj._subject);
        return num2 != 0
            ? num2
            : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer,
                _time, obj._time);
    }

    /// <summary>
    /// Unboxes without a type test, so a null argument or one of another type throws rather than
    /// returning a sign.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((PresenceRecvSubscribeEvent)obj);

    /// <summary>
    /// Gives the same ordering as the typed CompareTo, except that comp is used for the timestamp.
    /// </summary>
    public int CompareTo(object? obj, IComparer comp)
    {
        var presenceRecvSubscribeEvent = (PresenceRecvSubscribeEvent)obj;
        var num = _subscribeId < presenceRecvSubscribeEvent._subscribeId
            ? -1
            : (_subscribeId > presenceRecvSubscribeEvent._subscribeId
                ? 1
                : 0);
        if (num != 0)
        {
            return num;
        }

        var num1 = string.CompareOrdinal(_fromDisplayName, presenceRecvSubscribeEvent._fromDisplayName);
        if (num1 != 0)
        {
            return num1;
        }

        var num2 = string.CompareOrdinal(_from, presenceRecvSubscribeEvent._from);
        if (num2 != 0)
        {
            return num2;
        }

        num2 = string.CompareOrdinal(_subject, presenceRecvSubscribeEvent._subject);
        return num2 != 0
            ? num2
            : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _time,
                presenceRecvSubscribeEvent._time);
    }

    /// <summary>
    /// Mixes in time, subject, address, display name and finally the id. Each step adds a constant
    /// to the field hash plus the running value shifted left by 6 and right by 2. Because the id is
    /// folded in last with nothing applied after it, it enters the result directly: two requests
    /// equal except for ids 5 and 6 hash exactly one apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) +
                             ((num << 6) + (num >> 2)));
        num = -1640531527 + ((_subject == null ? 0 : _subject.GetHashCode()) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((_from == null ? 0 : _from.GetHashCode()) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((_fromDisplayName == null ? 0 : _fromDisplayName.GetHashCode()) +
                             ((num << 6) + (num >> 2)));
        num = -1640531527 + (_subscribeId + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so this hash agrees with the parameterless Equals.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the integer id first and short-circuits before any string or timestamp is compared.
    /// </summary>
    public bool Equals(PresenceRecvSubscribeEvent obj, IEqualityComparer comp) =>
        _subscribeId == obj._subscribeId && string.Equals(_fromDisplayName, obj._fromDisplayName) &&
        string.Equals(_from, obj._from) && string.Equals(_subject, obj._subject) && LanguagePrimitives
            .HashCompare.GenericEqualityWithComparerIntrinsic(comp, _time, obj._time);

    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is PresenceRecvSubscribeEvent presenceRecvSubscribeEvent
        && Equals(presenceRecvSubscribeEvent, comp);

    /// <summary>
    /// Compares the same fields as the comparer overload, but matches the timestamp with F# generic
    /// equality.
    /// </summary>
    public bool Equals(PresenceRecvSubscribeEvent obj) => _subscribeId == obj._subscribeId &&
                                                          string.Equals(_fromDisplayName, obj._fromDisplayName) &&
                                                          string.Equals(_from, obj._from) &&
                                                          string.Equals(_subject, obj._subject) &&
                                                          LanguagePrimitives.HashCompare
                                                              .GenericEqualityERIntrinsic(_time, obj._time);

    public override bool Equals(object? obj) =>
        obj is PresenceRecvSubscribeEvent presenceRecvSubscribeEvent && Equals(presenceRecvSubscribeEvent);
}
