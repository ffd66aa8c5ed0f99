/*
 * An immutable value recording that the remote side put a session on hold, made of a session id
 * and a timestamp. Equality, hashing and ordering all use these same two fields, checking the
 * session id first and the time second, so events sort by session and then by time within a
 * session. The overloads that take a comparer apply it only to the time field, while the id is
 * always compared directly.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// 相手がホールドした (remote-hold) イベント。
/// </summary>
[Serializable]
public readonly struct RemoteHoldEvent : IEquatable<RemoteHoldEvent>, IStructuralEquatable, IComparable<RemoteHoldEvent>, IComparable, IStructuralComparable
{
    internal readonly int sessionId;
    internal readonly DateTimeOffset time;

    public int SessionId => sessionId;

    public DateTimeOffset Time => time;

    public RemoteHoldEvent(int sessionId, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.time = time;
    }

    public override string ToString()
    {
        // The "%+A" format prints the struct with its field names and their values.
        var format = new PrintfFormat<FSharpFunc<RemoteHoldEvent, string>, Unit, string, string, RemoteHoldEvent>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    public int CompareTo(RemoteHoldEvent other)
    {
        int result = sessionId.CompareTo(other.sessionId);
        if (result != 0)
        {
            return result;
        }
        // Ties on session id fall back to the time, so two events for session 5 order by whichever
        // time is earlier.
        return LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, time, other.time);
    }

    public int CompareTo(object obj)
    {
        // A null argument or an argument of another type makes this unboxing cast throw.
        return CompareTo((RemoteHoldEvent)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RemoteHoldEvent)obj;
        int result = sessionId.CompareTo(other.sessionId);
        if (result != 0)
        {
            return result;
        }
        return LanguagePrimitives.GenericComparisonWithComparer(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The running hash starts at 0, so the shift terms add nothing until the second step mixes
        // in the session id.
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (sessionId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(RemoteHoldEvent other, IEqualityComparer comp)
    {
        return sessionId == other.sessionId
            && LanguagePrimitives.GenericEqualityWithComparer(comp, time, other.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is RemoteHoldEvent other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(RemoteHoldEvent other)
    {
        // Matches GetHashCode by using the same two fields, so equal events always hash alike.
        return sessionId == other.sessionId
            && LanguagePrimitives.GenericEqualityER(time, other.time);
    }

    public override bool Equals(object obj)
    {
        if (obj is RemoteHoldEvent other)
        {
            return Equals(other);
        }
        return false;
    }
}
