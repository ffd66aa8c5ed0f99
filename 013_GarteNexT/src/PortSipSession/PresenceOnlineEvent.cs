/*
 * Carries one presence notification as an immutable value: the sender's display name, the sender's
 * address, a state text and the time it was recorded. Equality, ordering and hashing are written
 * out by hand over the same four fields, so the three stay consistent and the value can be sorted
 * or used as a dictionary key. Ordering compares display name, then address, then state text, and
 * uses the timestamp only as the final tiebreaker. The overloads that take an IComparer or
 * IEqualityComparer apply it only to the timestamp; the strings are compared ordinally in every
 * member.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
public readonly struct PresenceOnlineEvent : IEquatable<PresenceOnlineEvent>, IStructuralEquatable,
    IComparable<PresenceOnlineEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The backing fields are hidden from the debugger, so watch windows show the public properties
    /// instead. They are internal, so code in the same assembly can read them directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _fromDisplayName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string _from;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly string _stateText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly DateTimeOffset _time;

    public string FromDisplayName => _fromDisplayName;

    public string From => _from;

    public string StateText => _stateText;

    public DateTimeOffset Time => _time;

    /// <summary>
    /// No argument is checked, so null strings are stored as given; the comparison, equality and
    /// hash members below all accept nulls.
    /// </summary>
    public PresenceOnlineEvent(string fromDisplayName, string from, string stateText, DateTimeOffset time)
    {
        _fromDisplayName = fromDisplayName;
        _from = from;
        _stateText = stateText;
        _time = time;
    }

    /// <summary>
    /// Renders the value with F#'s structured %+A printf format rather than a hand-written layout.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<PresenceOnlineEvent, string>, Unit, string, string, PresenceOnlineEvent>(
            "%+A")).Invoke(this);

    /// <summary>
    /// Compares field by field and returns at the first non-zero result. CompareOrdinal compares
    /// UTF-16 code units, so "Bob" sorts before "alice", and a null string sorts before any
    /// non-null one.
    /// </summary>
    public int CompareTo(PresenceOnlineEvent obj)
    {
        var num = string.CompareOrdinal(_fromDisplayName, obj._fromDisplayName);
        if (num != 0)
        {
            return num;
        }

        num = string.CompareOrdinal(_from, obj._from);
        if (num != 0)
        {
            return num;
        }

        // The timestamp is consulted only when all three strings tie, and it is compared with the
        // F# generic comparer.
        num = string.CompareOrdinal(_stateText, obj._stateText);
        return num != 0
            ? num
            : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer,
                _time, obj._time);
    }

    /// <summary>
    /// Unboxes without a type test, so a null argument or one of another type throws instead of
    /// returning a sign.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((PresenceOnlineEvent)obj);

    /// <summary>
    /// Gives the same order as the typed CompareTo; comp reaches only the timestamp comparison.
    /// </summary>
    public int CompareTo(object? obj, IComparer comp)
    {
        var presenceOnlineEvent = (PresenceOnlineEvent)obj;
        var num = string.CompareOrdinal(_fromDisplayName, presenceOnlineEvent._fromDisplayName);
        if (num != 0)
        {
            return num;
        }

        num = string.CompareOrdinal(_from, presenceOnlineEvent._from);
        if (num != 0)
        {
            return num;
        }

        num = string.CompareOrdinal(_stateText, presenceOnlineEvent._stateText);
        return num != 0
            ? num
            : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _time,
                presenceOnlineEvent._time);
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, starting with the timestamp. Each step adds a
    /// fixed constant to the field hash plus the running value shifted left by 6 and right by 2. On
    /// the first step the running value is 0, so the result is just the constant plus the time
    /// hash. Null strings contribute 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) +
                             ((num << 6) + (num >> 2)));
        num = -1640531527 + ((_stateText == null ? 0 : _stateText.GetHashCode()) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((_from == null ? 0 : _from.GetHashCode()) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((_fromDisplayName == null ? 0 : _fromDisplayName.GetHashCode()) +
                             ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Passes the F# generic equality comparer, so the parameterless hash matches the parameterless
    /// Equals.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PresenceOnlineEvent obj, IEqualityComparer comp) =>
        string.Equals(_fromDisplayName, obj._fromDisplayName) && string.Equals(_from, obj._from) &&
        string.Equals(_stateText, obj._stateText) && LanguagePrimitives.HashCompare
            .GenericEqualityWithComparerIntrinsic(comp, _time, obj._time);

    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is PresenceOnlineEvent presenceOnlineEvent && Equals(presenceOnlineEvent, comp);

    /// <summary>
    /// Strings are matched with the ordinal, null-safe static string.Equals, and the timestamp with
    /// F# generic equality.
    /// </summary>
    public bool Equals(PresenceOnlineEvent obj) => string.Equals(_fromDisplayName, obj._fromDisplayName) &&
                                                   string.Equals(_from, obj._from) &&
                                                   string.Equals(_stateText, obj._stateText) &&
                                                   LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_time,
                                                       obj._time);

    public override bool Equals(object? obj) =>
        obj is PresenceOnlineEvent presenceOnlineEvent && Equals(presenceOnlineEvent);
}
