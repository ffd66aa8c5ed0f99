/*
 * Records a rejected refer (session id, reason text, numeric code and time) as an immutable value.
 * Equality, hashing and ordering cover all four properties. The structural overloads differ only
 * in sending Time through the caller's comparer. Each CompareTo overload repeats the same field
 * order instead of sharing a helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GarteNex.T.PortSipSession;

#nullable disable

[Serializable]
public readonly struct ReferRejectedEvent : IEquatable<ReferRejectedEvent>, IStructuralEquatable, IComparable<ReferRejectedEvent>, IComparable, IStructuralComparable
{
    public ReferRejectedEvent(int sessionId, string reason, int code, DateTimeOffset time)
    {
        SessionId = sessionId;
        Reason = reason;
        Code = code;
        Time = time;
    }

    public int SessionId { get; }

    public string Reason { get; }

    public int Code { get; }

    public DateTimeOffset Time { get; }

    /// <summary>
    /// Prints a null Reason as the bare word null and a non-null one inside unescaped double
    /// quotes.
    /// </summary>
    public override string ToString() =>
        $"{{ SessionId = {SessionId}; Reason = {(Reason == null ? "null" : $"\"{Reason}\"")}; Code = {Code}; Time = {Time} }}";

    /// <summary>
    /// Orders by SessionId, then ordinal Reason with null first, then Code, then Time by instant.
    /// For example, in the same session a reason starting with "A" (65) sorts before one starting
    /// with "a" (97), whatever the codes.
    /// </summary>
    public int CompareTo(ReferRejectedEvent other)
    {
        var result = SessionId.CompareTo(other.SessionId);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(Reason, other.Reason);
        if (result != 0)
        {
            return result;
        }

        result = Code.CompareTo(other.Code);
        if (result != 0)
        {
            return result;
        }

        return Comparer<DateTimeOffset>.Default.Compare(Time, other.Time);
    }

    public int CompareTo(object obj) => CompareTo((ReferRejectedEvent)obj);

    /// <summary>
    /// Mirrors CompareTo(other) step for step, and only the last step uses comp. A change to the
    /// field order must be made in both methods to keep them consistent.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ReferRejectedEvent)obj;
        var result = SessionId.CompareTo(other.SessionId);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(Reason, other.Reason);
        if (result != 0)
        {
            return result;
        }

        result = Code.CompareTo(other.Code);
        if (result != 0)
        {
            return result;
        }

        return comp.Compare(Time, other.Time);
    }

    /// <summary>
    /// Hashes Time through comp and Reason through its own GetHashCode. The fold order is Time,
    /// Code, Reason, SessionId, the same as GetHashCode().
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = Combine(hash, comp.GetHashCode(Time));
        hash = Combine(hash, Code);
        hash = Combine(hash, Reason?.GetHashCode() ?? 0);
        hash = Combine(hash, SessionId);
        return hash;
    }

    public override int GetHashCode()
    {
        var hash = 0;
        hash = Combine(hash, Time.GetHashCode());
        hash = Combine(hash, Code);
        hash = Combine(hash, Reason?.GetHashCode() ?? 0);
        hash = Combine(hash, SessionId);
        return hash;
    }

    /// <summary>
    /// Compares Reason ordinally and case-sensitively, with two nulls counting as equal. Only Time
    /// consults comp.
    /// </summary>
    public bool Equals(ReferRejectedEvent other, IEqualityComparer comp) =>
        SessionId == other.SessionId
        && string.Equals(Reason, other.Reason)
        && Code == other.Code
        && comp.Equals(Time, other.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is ReferRejectedEvent other && Equals(other, comp);

    public bool Equals(ReferRejectedEvent other) =>
        SessionId == other.SessionId
        && string.Equals(Reason, other.Reason)
        && Code == other.Code
        && Time.Equals(other.Time);

    public override bool Equals(object obj) => obj is ReferRejectedEvent other && Equals(other);

    private static int Combine(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}
