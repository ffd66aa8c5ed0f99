/*
 * Records that a refer was accepted for a session at a given time, as an immutable value.
 * Equality, hashing and ordering are field-wise over SessionId and Time. The structural overloads
 * apply the caller's comparer to Time only.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteNex.T.PortSipSession;

#nullable disable

[Serializable]
public readonly struct ReferAcceptedEvent : IEquatable<ReferAcceptedEvent>, IStructuralEquatable, IComparable<ReferAcceptedEvent>, IComparable, IStructuralComparable
{
    public ReferAcceptedEvent(int sessionId, DateTimeOffset time)
    {
        SessionId = sessionId;
        Time = time;
    }

    public int SessionId { get; }

    public DateTimeOffset Time { get; }

    public override string ToString() => $"{{ SessionId = {SessionId}; Time = {Time} }}";

    /// <summary>
    /// Sorts by SessionId first, and Time breaks ties by instant. The same moment written with two
    /// different offsets therefore compares as 0.
    /// </summary>
    public int CompareTo(ReferAcceptedEvent other)
    {
        var result = SessionId.CompareTo(other.SessionId);
        if (result != 0)
        {
            return result;
        }

        return Comparer<DateTimeOffset>.Default.Compare(Time, other.Time);
    }

    public int CompareTo(object obj) => CompareTo((ReferAcceptedEvent)obj);

    /// <summary>
    /// Uses the same ordering as CompareTo(other), but Time goes through comp. A null or wrongly
    /// typed obj throws at the unboxing cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ReferAcceptedEvent)obj;
        var result = SessionId.CompareTo(other.SessionId);
        if (result != 0)
        {
            return result;
        }

        return comp.Compare(Time, other.Time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = Combine(hash, comp.GetHashCode(Time));
        hash = Combine(hash, SessionId);
        return hash;
    }

    /// <summary>
    /// Folds Time before SessionId. Swapping the two steps changes the result, because Combine is
    /// not symmetric in its arguments.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = 0;
        hash = Combine(hash, Time.GetHashCode());
        hash = Combine(hash, SessionId);
        return hash;
    }

    public bool Equals(ReferAcceptedEvent other, IEqualityComparer comp) =>
        SessionId == other.SessionId && comp.Equals(Time, other.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ReferAcceptedEvent other && Equals(other, comp);

    public bool Equals(ReferAcceptedEvent other) =>
        SessionId == other.SessionId && Time.Equals(other.Time);

    public override bool Equals(object obj) => obj is ReferAcceptedEvent other && Equals(other);

    private static int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}
