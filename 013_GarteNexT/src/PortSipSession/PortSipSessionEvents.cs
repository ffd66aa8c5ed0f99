/*
 * Two immutable event records carry a subscription NOTIFY and a subscription failure, each with a
 * subscription id and a timestamp, and implement structural equality, ordering and hashing by
 * hand. Equality and ordering check fields in declaration order, while hashing folds them in
 * reverse order through one shared mixing step. Byte array content goes through ContentBytes,
 * which compares, orders and hashes arrays by value, so events holding equal but distinct arrays
 * are equal and hash alike. ToString uses F# structured formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct RecvNotifyOfSubscriptionEvent(
    [property: CompilationMapping(SourceConstructFlags.Field, 0)] int SubscribeId,
    [property: CompilationMapping(SourceConstructFlags.Field, 1)] string NotifyMsg,
    [property: CompilationMapping(SourceConstructFlags.Field, 2)] byte[] ContentData,
    [property: CompilationMapping(SourceConstructFlags.Field, 3)] int ContentLenght,
    [property: CompilationMapping(SourceConstructFlags.Field, 4)] DateTimeOffset Time)
    : IStructuralEquatable, IComparable<RecvNotifyOfSubscriptionEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The F# "%+A" format prints the record with its field names next to their values.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecvNotifyOfSubscriptionEvent, string>>(
            new PrintfFormat<FSharpFunc<RecvNotifyOfSubscriptionEvent, string>, Unit, string, string, RecvNotifyOfSubscriptionEvent>("%+A")).Invoke(this);

    public int CompareTo(RecvNotifyOfSubscriptionEvent other)
    {
        int result = SubscribeId.CompareTo(other.SubscribeId);
        if (result != 0) return result;
        result = string.CompareOrdinal(NotifyMsg, other.NotifyMsg);
        if (result != 0) return result;
        // Content is ordered by length before bytes, so a shorter array sorts first whatever its
        // bytes, and null sorts before any array.
        result = ContentBytes.Compare(ContentData, other.ContentData);
        if (result != 0) return result;
        result = ContentLenght.CompareTo(other.ContentLenght);
        if (result != 0) return result;
        return Time.CompareTo(other.Time);
    }

    /// <summary>
    /// An object of any other type makes the cast throw InvalidCastException rather than returning
    /// a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RecvNotifyOfSubscriptionEvent)obj);

    /// <summary>
    /// The comparer argument is ignored, so this behaves exactly like the single-argument overload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((RecvNotifyOfSubscriptionEvent)obj);

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step computes hash = -1640531527 + (field + (hash << 6) + (hash >> 2)) in
        // unchecked, wrapping arithmetic. Fields are folded from last to first, so SubscribeId is
        // mixed in last.
        hash = -1640531527 + (Time.GetHashCode() + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (ContentLenght + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (ContentBytes.Hash(ContentData) + ((hash << 6) + (hash >> 2)));
        // A null message adds 0. String hash codes can differ between processes, so these hashes
        // should not be stored.
        hash = -1640531527 + ((NotifyMsg?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (SubscribeId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored and field equality is used directly.
    /// </summary>
    public bool Equals(RecvNotifyOfSubscriptionEvent other, IEqualityComparer comp) => Equals(other);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is RecvNotifyOfSubscriptionEvent other && Equals(other, comp);

    /// <summary>
    /// The static string.Equals treats two null messages as equal and null against text as unequal.
    /// </summary>
    public bool Equals(RecvNotifyOfSubscriptionEvent other) =>
        SubscribeId == other.SubscribeId
        && string.Equals(NotifyMsg, other.NotifyMsg)
        && ContentBytes.Equal(ContentData, other.ContentData)
        && ContentLenght == other.ContentLenght
        && Time.Equals(other.Time);
}

/// <summary>
/// A record for a failed subscription, keeping the status code beside the id and time.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly record struct SubscriptionFailureEvent(
    [property: CompilationMapping(SourceConstructFlags.Field, 0)] int SubscribeId,
    [property: CompilationMapping(SourceConstructFlags.Field, 1)] int StatusCode,
    [property: CompilationMapping(SourceConstructFlags.Field, 2)] DateTimeOffset Time)
    : IStructuralEquatable, IComparable<SubscriptionFailureEvent>, IComparable, IStructuralComparable
{
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SubscriptionFailureEvent, string>>(
            new PrintfFormat<FSharpFunc<SubscriptionFailureEvent, string>, Unit, string, string, SubscriptionFailureEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Ordering is by SubscribeId, then StatusCode, then Time.
    /// </summary>
    public int CompareTo(SubscriptionFailureEvent other)
    {
        int result = SubscribeId.CompareTo(other.SubscribeId);
        if (result != 0) return result;
        result = StatusCode.CompareTo(other.StatusCode);
        if (result != 0) return result;
        return Time.CompareTo(other.Time);
    }

    public int CompareTo(object obj) => CompareTo((SubscriptionFailureEvent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SubscriptionFailureEvent)obj);

    /// <summary>
    /// Uses the same mixing step as the notification event, folding Time, then StatusCode, then
    /// SubscribeId.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (Time.GetHashCode() + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (StatusCode + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (SubscribeId + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(SubscriptionFailureEvent other, IEqualityComparer comp) => Equals(other);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is SubscriptionFailureEvent other && Equals(other, comp);

    public bool Equals(SubscriptionFailureEvent other) =>
        SubscribeId == other.SubscribeId
        && StatusCode == other.StatusCode
        && Time.Equals(other.Time);
}

/// <summary>
/// Value-based helpers for the nullable byte array content, so equality, ordering and hashing agree
/// with each other.
/// </summary>
internal static class ContentBytes
{
    public static bool Equal(byte[] left, byte[] right)
    {
        // Two nulls or the same instance are equal without scanning the bytes.
        if (ReferenceEquals(left, right)) return true;
        if (left is null || right is null) return false;
        return left.AsSpan().SequenceEqual(right);
    }

    public static int Compare(byte[] left, byte[] right)
    {
        if (ReferenceEquals(left, right)) return 0;
        if (left is null) return -1;
        if (right is null) return 1;
        int result = left.Length.CompareTo(right.Length);
        if (result != 0) return result;
        for (int i = 0; i < left.Length; i++)
        {
            result = left[i].CompareTo(right[i]);
            // Only the sign of the first differing byte is kept. For example, 5 against 9 gives
            // -1.
            if (result != 0) return result < 0 ? -1 : 1;
        }
        return 0;
    }

    public static int Hash(byte[] data)
    {
        // Null and an empty array both hash to 0. Equal still tells them apart, so this is only a
        // hash collision.
        if (data is null) return 0;
        int hash = 0;
        foreach (byte value in data)
        {
            // The mixing step matches the record hashes. For the array {1}, hash = -1640531527 +
            // (1 + 0) = -1640531526.
            hash = -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }
        return hash;
    }
}
