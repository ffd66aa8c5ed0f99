/*
 * Holds one push's chat notifications as an immutable record: the bundle's time and an F# map from
 * message key to the message it shows, so a key carries at most one message. Equality, hashing and
 * ordering are structural over both fields, and ordering tries Time before the map. The module's
 * empty value starts at DateTimeOffset.MinValue with an empty map.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.ChatNotificationBundle;

/// <summary>
/// The chat messages that a push shows as notifications, one per message key, as of Time; a newer
/// bundle replaces an older one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ChatNotificationBundle : IEquatable<ChatNotificationBundle>, IStructuralEquatable, IComparable<ChatNotificationBundle>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    /// <summary>
    /// An F# map is immutable and kept sorted by key, so a changed set of messages means a new map
    /// and a new bundle.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<OnlineMessage.Key, ChatNotificationMessage> messages;

    public ChatNotificationBundle(DateTimeOffset time, FSharpMap<OnlineMessage.Key, ChatNotificationMessage> messages)
    {
        this.time = time;
        this.messages = messages;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time => time;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpMap<OnlineMessage.Key, ChatNotificationMessage> Messages => messages;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ChatNotificationBundle, string>, Unit, string, string, ChatNotificationBundle>("%+A")).Invoke(this);

    public int CompareTo(ChatNotificationBundle obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument of another type fails the cast with InvalidCastException rather than
    /// returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ChatNotificationBundle)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ChatNotificationBundle)obj, comp);

    /// <summary>
    /// By time, then by the messages.
    /// </summary>
    private int CompareTo(ChatNotificationBundle obj, IComparer comp)
    {
        // A null argument sorts before this bundle.
        if (obj is null)
        {
            return 1;
        }
        // DateTimeOffset compares UTC instants, so 10:00+00:00 and 12:00+02:00 tie here and the
        // maps decide.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);
        if (result != 0)
        {
            return result;
        }
        // F# maps compare their entries pairwise in key order, key before message, and a map that
        // runs out first sorts first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<OnlineMessage.Key, ChatNotificationMessage>>(comp, messages, obj.messages);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Messages are hashed first and time is mixed in second. The zero seed makes the shift
        // term 0, so the first step gives -1640531527 + h(messages). The second step adds h(time)
        // plus that result shifted left 6 plus that result shifted right 2.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<OnlineMessage.Key, ChatNotificationMessage>>(comp, messages) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, time) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ChatNotificationBundle obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<OnlineMessage.Key, ChatNotificationMessage>>(comp, messages, obj.messages);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ChatNotificationBundle other && Equals(other, comp);

    /// <summary>
    /// DateTimeOffset.Equals compares instants too, so bundles whose times differ only by offset
    /// are equal when their maps are.
    /// </summary>
    public bool Equals(ChatNotificationBundle obj) =>
        obj is not null
        && time.Equals(obj.time)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<OnlineMessage.Key, ChatNotificationMessage>>(messages, obj.messages);

    public override bool Equals(object obj) => obj is ChatNotificationBundle other && Equals(other);
}
