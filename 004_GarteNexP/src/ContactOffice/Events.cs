/*
 * Four serializable, immutable event records each pair a phone number with a timestamp, one for
 * each of a public or private number being added or removed. Every record sorts by phone number
 * using the default comparer for PhoneNumber, then by time, so a sorted sequence groups each
 * number's events in time order.
 */
using System;
using System.Collections.Generic;
using GarteNex.Shared;

namespace GarteNex.P.ContactOffice;

[Serializable]
public readonly record struct PublicPhoneNumberAddedEvent(PhoneNumber PhoneNumber, DateTimeOffset Time)
    : IComparable<PublicPhoneNumberAddedEvent>, IComparable
{
    public int CompareTo(PublicPhoneNumberAddedEvent other)
    {
        int result = Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);
        // Time only breaks ties between equal numbers; DateTimeOffset compares UTC instants, so
        // 10:00+02:00 sorts before 09:00+00:00.
        return result != 0 ? result : Time.CompareTo(other.Time);
    }

    /// <summary>
    /// The cast throws for null or any other type instead of returning a sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PublicPhoneNumberAddedEvent)obj);
}

[Serializable]
public readonly record struct PublicPhoneNumberRemovedEvent(PhoneNumber PhoneNumber, DateTimeOffset Time)
    : IComparable<PublicPhoneNumberRemovedEvent>, IComparable
{
    public int CompareTo(PublicPhoneNumberRemovedEvent other)
    {
        // Removal events use the same two-key ordering as additions, so the same number at the
        // same instant compares as equal.
        int result = Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);
        return result != 0 ? result : Time.CompareTo(other.Time);
    }

    public int CompareTo(object obj) => CompareTo((PublicPhoneNumberRemovedEvent)obj);
}

[Serializable]
public readonly record struct PrivatePhoneNumberAddedEvent(PhoneNumber PhoneNumber, DateTimeOffset Time)
    : IComparable<PrivatePhoneNumberAddedEvent>, IComparable
{
    public int CompareTo(PrivatePhoneNumberAddedEvent other)
    {
        int result = Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);
        return result != 0 ? result : Time.CompareTo(other.Time);
    }

    public int CompareTo(object obj) => CompareTo((PrivatePhoneNumberAddedEvent)obj);
}

[Serializable]
public readonly record struct PrivatePhoneNumberRemovedEvent(PhoneNumber PhoneNumber, DateTimeOffset Time)
    : IComparable<PrivatePhoneNumberRemovedEvent>, IComparable
{
    public int CompareTo(PrivatePhoneNumberRemovedEvent other)
    {
        int result = Comparer<PhoneNumber>.Default.Compare(PhoneNumber, other.PhoneNumber);
        return result != 0 ? result : Time.CompareTo(other.Time);
    }

    /// <summary>
    /// Here too, a non-matching argument fails at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PrivatePhoneNumberRemovedEvent)obj);
}
