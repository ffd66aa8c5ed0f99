/*
 * Defines two immutable event records. One is for a peer going offline and one is for a message
 * received on a session, and each carries a DateTimeOffset timestamp. Both are readonly structs
 * marked as F# record types, so the constructor sets every value once and getters read them. Each
 * gives value semantics: equality and hashing cover every field, and ordering walks the fields in
 * declaration order and returns at the first non-zero result. The IComparer and IEqualityComparer
 * overloads let callers pass their own comparer down to the timestamp and byte array fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Records which display name and address went offline and when; two values with identical fields
/// are equal and hash alike.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PresenceOfflineEvent : IEquatable<PresenceOfflineEvent>, IStructuralEquatable, IComparable<PresenceOfflineEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string fromDisplayName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string from;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string FromDisplayName
    {
        [DebuggerNonUserCode] get { return fromDisplayName; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string From
    {
        [DebuggerNonUserCode] get { return from; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get { return time; }
    }

    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PresenceOfflineEvent))]
    public PresenceOfflineEvent(string fromDisplayName, string from, DateTimeOffset time)
    {
        // Stores the arguments without checks, so null strings are allowed; comparison, equality
        // and hashing below all accept null strings.
        this.fromDisplayName = fromDisplayName;
        this.from = from;
        this.time = time;
    }

    public override string ToString()
    {
        // Formats the whole record through F# printf with the %+A structured format, so the text
        // shows each field with its name.
        return PrintFormatToString(new PrintfFormat<FSharpFunc<PresenceOfflineEvent, string>, Unit, string, string, PresenceOfflineEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by display name, then address, then time. The string steps are ordinal and compare
    /// UTF-16 code units, so "Bob" sorts before "alice" because 'B' (66) is less than 'a' (97). A
    /// null string sorts before any non-null one. Callers should test only the sign, since
    /// CompareOrdinal may return any magnitude.
    /// </summary>
    public int CompareTo(PresenceOfflineEvent obj)
    {
        ref readonly var input = ref obj;
        var num = string.CompareOrdinal(fromDisplayName, input.fromDisplayName);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = string.CompareOrdinal(from, input.from);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        // DateTimeOffset compares by UTC instant, so 10:00 +02:00 and 08:00 +00:00 compare as 0.
        return GenericComparisonWithComparerIntrinsic(GenericComparer, time, input.time);
    }

    public int CompareTo(object obj)
    {
        // Unboxes directly, so an argument of another type throws InvalidCastException and null
        // throws NullReferenceException instead of returning a sign.
        return CompareTo((PresenceOfflineEvent)obj);
    }

    /// <summary>
    /// Uses the same field order as the typed overload, but the supplied comparer only affects the
    /// timestamp; the strings stay ordinal whatever comparer is passed.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var obj2 = (PresenceOfflineEvent)obj;
        ref readonly var input = ref obj2;
        var num = string.CompareOrdinal(fromDisplayName, input.fromDisplayName);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = string.CompareOrdinal(from, input.from);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        return GenericComparisonWithComparerIntrinsic(comp, time, input.time);
    }

    /// <summary>
    /// Folds the fields into one int in reverse order: time first, display name last. Each step
    /// adds the fixed constant, the field hash and the running value shifted left 6 plus shifted
    /// right 2. Starting from 0, the first step gives just the constant plus the time hash.
    /// Overflow wraps silently under the default unchecked context, and a null string adds 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        // String hashes come from string.GetHashCode, not from comp, so only the time hash depends
        // on the comparer.
        num = (-1640531527 + ((object.ReferenceEquals(from, null) ? 0 : ((object)from).GetHashCode()) + ((num << 6) + (num >> 2))));
        return -1640531527 + ((object.ReferenceEquals(fromDisplayName, null) ? 0 : ((object)fromDisplayName).GetHashCode()) + ((num << 6) + (num >> 2)));
    }

    public override int GetHashCode()
    {
        return GetHashCode(GenericEqualityComparer);
    }

    public bool Equals(PresenceOfflineEvent obj, IEqualityComparer comp)
    {
        ref readonly var input = ref obj;
        // string.Equals here is ordinal and case-sensitive and treats two nulls as equal; && stops
        // at the first mismatch, so time is only compared when both strings match.
        return string.Equals(fromDisplayName, input.fromDisplayName) && string.Equals(from, input.from) &&
               GenericEqualityWithComparerIntrinsic(comp, time, input.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        var obj2 = obj;
        // Returns false for null or for a boxed value of another type instead of throwing.
        return obj2 is PresenceOfflineEvent presenceOfflineEvent && Equals(presenceOfflineEvent, comp);
    }

    public bool Equals(PresenceOfflineEvent obj)
    {
        ref readonly var input = ref obj;
        // Equal UTC instants count as equal even when their offsets differ, which matches
        // CompareTo returning 0.
        return string.Equals(fromDisplayName, input.fromDisplayName) && string.Equals(from, input.from) &&
               GenericEqualityERIntrinsic(time, input.time);
    }

    public override bool Equals(object obj)
    {
        var obj2 = obj;
        return obj2 is PresenceOfflineEvent presenceOfflineEvent && Equals(presenceOfflineEvent);
    }
}

/// <summary>
/// Carries one received message: session id, the mimeand and subMimeand strings, raw bytes with a
/// separate length value, and the time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RecvMessageEvent : IEquatable<RecvMessageEvent>, IStructuralEquatable, IComparable<RecvMessageEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int sessionId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string mimeand;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string subMimeand;
    /// <summary>
    /// The constructor keeps the caller's array reference; readonly fixes the reference, not the
    /// bytes inside it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly byte[] messageData;
    /// <summary>
    /// Kept as its own field and compared, equated and hashed on its own, apart from
    /// messageData.Length.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int messageDataLength;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int SessionId
    {
        [DebuggerNonUserCode] get { return sessionId; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Mimeand
    {
        [DebuggerNonUserCode] get { return mimeand; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string SubMimeand
    {
        [DebuggerNonUserCode] get { return subMimeand; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public byte[] MessageData
    {
        [DebuggerNonUserCode] get { return messageData; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public int MessageDataLength
    {
        [DebuggerNonUserCode] get { return messageDataLength; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get { return time; }
    }

    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecvMessageEvent))]
    public RecvMessageEvent(int sessionId, string mimeand, string subMimeand, byte[] messageData, int messageDataLength, DateTimeOffset time)
    {
        this.sessionId = sessionId;
        this.mimeand = mimeand;
        this.subMimeand = subMimeand;
        this.messageData = messageData;
        this.messageDataLength = messageDataLength;
        this.time = time;
    }

    public override string ToString()
    {
        return PrintFormatToString(new PrintfFormat<FSharpFunc<RecvMessageEvent, string>, Unit, string, string, RecvMessageEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by session id, then mimeand and subMimeand ordinally, then the bytes, then the
    /// length, then the time, stopping at the first difference. For example, session 3 sorts before
    /// session 7 whatever the later fields hold.
    /// </summary>
    public int CompareTo(RecvMessageEvent obj)
    {
        ref readonly var input = ref obj;
        var num = GenericComparer.Compare(sessionId, input.sessionId);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = string.CompareOrdinal(mimeand, input.mimeand);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = string.CompareOrdinal(subMimeand, input.subMimeand);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        // F# generic comparison looks at the array contents, not the reference, so two separate
        // arrays with the same bytes give 0 here.
        num = GenericComparisonWithComparerIntrinsic(GenericComparer, messageData, input.messageData);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = GenericComparer.Compare(messageDataLength, input.messageDataLength);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        return GenericComparisonWithComparerIntrinsic(GenericComparer, time, input.time);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((RecvMessageEvent)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var obj2 = (RecvMessageEvent)obj;
        ref readonly var input = ref obj2;
        var c = sessionId;
        // Gives the sign without subtracting. For 5 versus 9 it yields 0 - 1 = -1, and for 9
        // versus 5 it yields 1 - 0 = 1. Plain subtraction could overflow with values such as
        // int.MinValue; this cannot.
        var num = (c > input.sessionId ? 1 : 0) - (c < input.sessionId ? 1 : 0);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = string.CompareOrdinal(mimeand, input.mimeand);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        num = string.CompareOrdinal(subMimeand, input.subMimeand);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        // The passed comparer is used for the array and the time, while the ints and strings
        // ignore it.
        num = GenericComparisonWithComparerIntrinsic(comp, messageData, input.messageData);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        c = messageDataLength;
        // Uses the same sign trick for the length, so the result is always -1, 0 or 1 at this
        // step.
        num = (c > input.messageDataLength ? 1 : 0) - (c < input.messageDataLength ? 1 : 0);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        return GenericComparisonWithComparerIntrinsic(comp, time, input.time);
    }

    /// <summary>
    /// Applies the same mixing step as the offline event, over time, length, bytes, subMimeand,
    /// mimeand and session id in that order; the two ints go in as their own values.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (messageDataLength + ((num << 6) + (num >> 2)));
        // Hashes the bytes through comp by content, so equal bytes in separate arrays hash the
        // same, in step with Equals.
        num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, messageData) + ((num << 6) + (num >> 2)));
        num = (-1640531527 + ((object.ReferenceEquals(subMimeand, null) ? 0 : ((object)subMimeand).GetHashCode()) + ((num << 6) + (num >> 2))));
        num = -1640531527 + ((object.ReferenceEquals(mimeand, null) ? 0 : ((object)mimeand).GetHashCode()) + ((num << 6) + (num >> 2)));
        return -1640531527 + (sessionId + ((num << 6) + (num >> 2)));
    }

    public override int GetHashCode()
    {
        return GetHashCode(GenericEqualityComparer);
    }

    public bool Equals(RecvMessageEvent obj, IEqualityComparer comp)
    {
        ref readonly var input = ref obj;
        // The int comparisons are cheap and sit early in the chain, so most mismatches end before
        // the array is walked.
        return sessionId == input.sessionId && string.Equals(mimeand, input.mimeand) && string.Equals(subMimeand, input.subMimeand) &&
               GenericEqualityWithComparerIntrinsic(comp, messageData, input.messageData) && messageDataLength == input.messageDataLength &&
               GenericEqualityWithComparerIntrinsic(comp, time, input.time);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        var obj2 = obj;
        // Returns false for null or any other type rather than throwing, unlike CompareTo(object).
        return obj2 is RecvMessageEvent recvMessageEvent && Equals(recvMessageEvent, comp);
    }

    public bool Equals(RecvMessageEvent obj)
    {
        ref readonly var input = ref obj;
        // GenericEqualityERIntrinsic compares the two arrays element by element, so separate
        // arrays with equal bytes count as equal.
        return sessionId == input.sessionId && string.Equals(mimeand, input.mimeand) && string.Equals(subMimeand, input.subMimeand) &&
               GenericEqualityERIntrinsic(messageData, input.messageData) && messageDataLength == input.messageDataLength &&
               GenericEqualityERIntrinsic(time, input.time);
    }

    public override bool Equals(object obj)
    {
        var obj2 = obj;
        return obj2 is RecvMessageEvent recvMessageEvent && Equals(recvMessageEvent);
    }
}
