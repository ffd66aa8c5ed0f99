/*
 * Holds an immutable record of a received refer (session and refer ids, To and From text, the raw
 * SIP message and a timestamp) and gives it value semantics. Equality, hashing and ordering all
 * walk the same six properties. The structural overloads send only Time through the caller's
 * comparer, while the ids and strings keep their own comparisons. Every ordering overload funnels
 * into one private field-by-field comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteNex.T.PortSipSession;

#nullable disable
[Serializable]
public readonly struct ReceivedReferEvent : IEquatable<ReceivedReferEvent>, IStructuralEquatable, IComparable<ReceivedReferEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Stores the arguments as given, with no validation. Any of the three strings may be null, and
    /// equality, hashing, ordering and ToString all accept that.
    /// </summary>
    public ReceivedReferEvent(int sessionId, int referId, string to, string from, string referSipMessage, DateTimeOffset time)
    {
        SessionId = sessionId;
        ReferId = referId;
        To = to;
        From = from;
        ReferSipMessage = referSipMessage;
        Time = time;
    }

    public int SessionId { get; }

    public int ReferId { get; }

    public string To { get; }

    public string From { get; }

    public string ReferSipMessage { get; }

    public DateTimeOffset Time { get; }

    public override string ToString() =>
        $"{{ SessionId = {SessionId}; ReferId = {ReferId}; To = {Quote(To)}; From = {Quote(From)}; ReferSipMessage = {Quote(ReferSipMessage)}; Time = {Time} }}";

    /// <summary>
    /// Orders by SessionId, then ReferId, then ordinal To, From and ReferSipMessage, with Time as
    /// the final tie-breaker. Time is compared as an instant, so the same moment written with two
    /// offsets ties.
    /// </summary>
    public int CompareTo(ReceivedReferEvent other) => CompareTo(other, Comparer<DateTimeOffset>.Default);

    /// <summary>
    /// Unboxes obj, so a null obj or one of another type throws instead of returning a sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReceivedReferEvent)obj);

    /// <summary>
    /// Only Time goes through comp, boxed to object. The ids and strings keep their built-in
    /// comparisons.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        CompareTo((ReceivedReferEvent)obj, (x, y) => comp.Compare(x, y));

    /// <summary>
    /// Only Time is hashed through comp, and the strings use their own GetHashCode. This matches
    /// Equals(other, comp), where the string fields also ignore comp.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = Combine(hash, comp.GetHashCode(Time));
        hash = Combine(hash, ReferSipMessage?.GetHashCode() ?? 0);
        hash = Combine(hash, From?.GetHashCode() ?? 0);
        hash = Combine(hash, To?.GetHashCode() ?? 0);
        hash = Combine(hash, ReferId);
        hash = Combine(hash, SessionId);
        return hash;
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, starting from Time. Combine is
    /// order-sensitive, so reordering these lines changes every hash.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = 0;
        hash = Combine(hash, Time.GetHashCode());
        hash = Combine(hash, ReferSipMessage?.GetHashCode() ?? 0);
        hash = Combine(hash, From?.GetHashCode() ?? 0);
        hash = Combine(hash, To?.GetHashCode() ?? 0);
        hash = Combine(hash, ReferId);
        hash = Combine(hash, SessionId);
        return hash;
    }

    /// <summary>
    /// Compares strings ordinally and case-sensitively through string.Equals, with two nulls
    /// counting as equal. Only Time consults comp.
    /// </summary>
    public bool Equals(ReceivedReferEvent other, IEqualityComparer comp) =>
        SessionId == other.SessionId
        && ReferId == other.ReferId
        && string.Equals(To, other.To)
        && string.Equals(From, other.From)
        && string.Equals(ReferSipMessage, other.ReferSipMessage)
        && comp.Equals(Time, other.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ReceivedReferEvent other && Equals(other, comp);

    public bool Equals(ReceivedReferEvent other) =>
        SessionId == other.SessionId
        && ReferId == other.ReferId
        && string.Equals(To, other.To)
        && string.Equals(From, other.From)
        && string.Equals(ReferSipMessage, other.ReferSipMessage)
        && Time.Equals(other.Time);

    public override bool Equals(object obj) => obj is ReceivedReferEvent other && Equals(other);

    private int CompareTo(ReceivedReferEvent other, IComparer<DateTimeOffset> timeComparer) =>
        CompareTo(other, timeComparer.Compare);

    /// <summary>
    /// Returns at the first nonzero difference. string.CompareOrdinal places null before any
    /// non-null string, so when the ids match, a null To sorts first.
    /// </summary>
    private int CompareTo(ReceivedReferEvent other, Func<DateTimeOffset, DateTimeOffset, int> compareTime)
    {
        var result = SessionId.CompareTo(other.SessionId);
        if (result != 0)
        {
            return result;
        }

        result = ReferId.CompareTo(other.ReferId);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(To, other.To);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(From, other.From);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(ReferSipMessage, other.ReferSipMessage);
        if (result != 0)
        {
            return result;
        }

        return compareTime(Time, other.Time);
    }

    /// <summary>
    /// Adds value and a fixed constant to hash shifted left 6 plus hash shifted arithmetically
    /// right 2. For example, Combine(0, 5) yields -1640531522 because both shifts of 0 are 0.
    /// Overflow wraps unless checked arithmetic is on.
    /// </summary>
    private static int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    /// <summary>
    /// Wraps non-null text in unescaped double quotes, so To = abc prints as "abc" while a null To
    /// prints as the bare word null.
    /// </summary>
    private static string Quote(string value) => value == null ? "null" : $"\"{value}\"";
}
