/*
 * Holds one chat message as its notification shows it, in an immutable record of text and time.
 * Ordering, equality and hashing are all built from both fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.ChatNotificationBundle;

/// <summary>
/// One chat message as its notification shows it: its text and when it was written.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ChatNotificationMessage : IEquatable<ChatNotificationMessage>, IStructuralEquatable, IComparable<ChatNotificationMessage>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string text;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    public ChatNotificationMessage(string text, DateTimeOffset time)
    {
        this.text = text;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Text => text;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time => time;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ChatNotificationMessage, string>, Unit, string, string, ChatNotificationMessage>("%+A")).Invoke(this);

    public int CompareTo(ChatNotificationMessage obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-null argument of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ChatNotificationMessage)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ChatNotificationMessage)obj, comp);

    /// <summary>
    /// By text, then by time.
    /// </summary>
    private int CompareTo(ChatNotificationMessage obj, IComparer comp)
    {
        // A null argument sorts before this message.
        if (obj is null)
        {
            return 1;
        }
        // Ordinal comparison goes by UTF-16 code units, so "Zoo" sorts before "apple" ('Z' is 90,
        // 'a' is 97), and a null text sorts before any non-null one.
        int result = string.CompareOrdinal(text, obj.text);
        if (result != 0)
        {
            return result;
        }
        // Equal texts fall through to the times, which compare as UTC instants.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Unlike ordering, the hash takes time first and text second. A null text adds 0, so the
        // second step is -1640531527 plus 0 plus the first result shifted left 6 plus the first
        // result shifted right 2.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, time) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((text?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Text equality is ordinal and case-sensitive, and comp applies only to the time; a null text
    /// equals only another null text.
    /// </summary>
    public bool Equals(ChatNotificationMessage obj, IEqualityComparer comp) =>
        obj is not null
        && string.Equals(text, obj.text)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ChatNotificationMessage other && Equals(other, comp);

    public bool Equals(ChatNotificationMessage obj) =>
        obj is not null
        && string.Equals(text, obj.text)
        && time.Equals(obj.time);

    public override bool Equals(object obj) => obj is ChatNotificationMessage other && Equals(other);
}
