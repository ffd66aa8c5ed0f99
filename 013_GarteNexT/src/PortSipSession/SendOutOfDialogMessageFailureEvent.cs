/*
 * Holds one failed out-of-dialog message send: sender and recipient ids and names, a reason text,
 * a numeric code and a timestamp, all set once in the constructor. Ordering, hashing and equality
 * each work over the same eight fields. The seven non-time fields are handled directly, while the
 * timestamp goes to F# generic comparison, hashing and equality helpers. Text output comes from
 * F#'s structured printer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

[Serializable]
public readonly struct SendOutOfDialogMessageFailureEvent : IEquatable<SendOutOfDialogMessageFailureEvent>, IStructuralEquatable, IComparable<SendOutOfDialogMessageFailureEvent>, IComparable, IStructuralComparable
{
    public SendOutOfDialogMessageFailureEvent(int messageId, string fromDisplayName, string from, string toDisplayName, string to, string reason, int code, DateTimeOffset time)
    {
        MessageId = messageId;
        FromDisplayName = fromDisplayName;
        From = from;
        ToDisplayName = toDisplayName;
        To = to;
        Reason = reason;
        Code = code;
        Time = time;
    }

    public int MessageId { get; }
    public string FromDisplayName { get; }
    public string From { get; }
    public string ToDisplayName { get; }
    public string To { get; }
    public string Reason { get; }
    public int Code { get; }
    public DateTimeOffset Time { get; }

    public override string ToString()
    {
        // Formats the whole value with F#'s structured %A printer, so the output follows that
        // printer's layout rather than a hand-written one.
        var format = new PrintfFormat<FSharpFunc<SendOutOfDialogMessageFailureEvent, string>, Unit, string, string, SendOutOfDialogMessageFailureEvent>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SendOutOfDialogMessageFailureEvent, string>>(format).Invoke(this);
    }

    public int CompareTo(SendOutOfDialogMessageFailureEvent obj) => CompareFields(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws when obj is null or another type, so this overload cannot order mixed or
    /// null items.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SendOutOfDialogMessageFailureEvent)obj);

    /// <summary>
    /// The same cast rule applies here, and comp is used only for the Time comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareFields((SendOutOfDialogMessageFailureEvent)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order and the first difference decides. Strings use
    /// ordinal, culture-independent comparison, where null sorts before any text. For example,
    /// MessageId 3 against 5 returns a negative result without reading any other field.
    /// </summary>
    private int CompareFields(SendOutOfDialogMessageFailureEvent other, IComparer comp)
    {
        int result = MessageId.CompareTo(other.MessageId);
        if (result != 0) return result;
        result = string.CompareOrdinal(FromDisplayName, other.FromDisplayName);
        if (result != 0) return result;
        result = string.CompareOrdinal(From, other.From);
        if (result != 0) return result;
        result = string.CompareOrdinal(ToDisplayName, other.ToDisplayName);
        if (result != 0) return result;
        result = string.CompareOrdinal(To, other.To);
        if (result != 0) return result;
        result = string.CompareOrdinal(Reason, other.Reason);
        if (result != 0) return result;
        result = Code.CompareTo(other.Code);
        if (result != 0) return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Time, other.Time);
    }

    /// <summary>
    /// Folds one field hash into the accumulator. With acc 0 and hash 7 the result is -1640531527 +
    /// 7, and overflow wraps in the default unchecked context.
    /// </summary>
    private static int Mix(int acc, int hash) => -1640531527 + (hash + ((acc << 6) + (acc >> 2)));

    private static int StringHash(string value) => value == null ? 0 : value.GetHashCode();

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded in reverse declaration order, so MessageId is mixed in last. Strings
        // use their own hash whatever comp is, which matches the ordinal string.Equals used by the
        // equality methods, and a null string counts as 0.
        int acc = 0;
        acc = Mix(acc, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Time));
        acc = Mix(acc, Code);
        acc = Mix(acc, StringHash(Reason));
        acc = Mix(acc, StringHash(To));
        acc = Mix(acc, StringHash(ToDisplayName));
        acc = Mix(acc, StringHash(From));
        acc = Mix(acc, StringHash(FromDisplayName));
        acc = Mix(acc, MessageId);
        return acc;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both typed Equals overloads share this check, so they differ only in how Time is compared.
    /// </summary>
    private bool FieldsEqualExceptTime(SendOutOfDialogMessageFailureEvent other) =>
        MessageId == other.MessageId
        && string.Equals(FromDisplayName, other.FromDisplayName)
        && string.Equals(From, other.From)
        && string.Equals(ToDisplayName, other.ToDisplayName)
        && string.Equals(To, other.To)
        && string.Equals(Reason, other.Reason)
        && Code == other.Code;

    public bool Equals(SendOutOfDialogMessageFailureEvent obj, IEqualityComparer comp) =>
        FieldsEqualExceptTime(obj)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Time, obj.Time);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is SendOutOfDialogMessageFailureEvent other && Equals(other, comp);

    /// <summary>
    /// Plain equality, where Time goes through F# generic equality without a comparer from the
    /// caller.
    /// </summary>
    public bool Equals(SendOutOfDialogMessageFailureEvent obj) =>
        FieldsEqualExceptTime(obj)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Time, obj.Time);

    /// <summary>
    /// A null obj or one of another type gives false instead of throwing.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is SendOutOfDialogMessageFailureEvent other && Equals(other);
}
