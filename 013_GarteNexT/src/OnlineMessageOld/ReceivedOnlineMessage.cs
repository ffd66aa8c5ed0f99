/*
 * Holds one old-format message from the user as an immutable value pairing the sender, the
 * ReceivedBody it carried and its arrival time. It has the same fields and the same ordering,
 * hashing and equality rules as ReceivedEvent but is a distinct type. A ReceivedEvent passed to
 * Equals(object) is therefore unequal, and passed to CompareTo(object) it throws. A default
 * instance has a null Body and default sender and time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessageOld;

/// <summary>
/// An old-format message from the user.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ReceivedOnlineMessage<TInformation, TBody> : IEquatable<ReceivedOnlineMessage<TInformation, TBody>>, IStructuralEquatable, IComparable<ReceivedOnlineMessage<TInformation, TBody>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TInformation from;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TInformation From
    {
        [DebuggerNonUserCode] get => from;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ReceivedBody<TBody> body;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ReceivedBody<TBody> Body
    {
        [DebuggerNonUserCode] get => body;
    }

    /// <summary>
    /// DateTimeOffset compares by its UTC instant, so the same moment recorded with different
    /// offsets counts as equal here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset timeReceived;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset TimeReceived
    {
        [DebuggerNonUserCode] get => timeReceived;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedOnlineMessage<,>))]
    public ReceivedOnlineMessage(TInformation from, ReceivedBody<TBody> body, DateTimeOffset timeReceived)
    {
        this.from = from;
        this.body = body;
        this.timeReceived = timeReceived;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedOnlineMessage<TInformation, TBody>, string>, Unit, string, string, ReceivedOnlineMessage<TInformation, TBody>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes obj so that the typed and untyped CompareTo calls share the comparer overload.
    /// </summary>
    public int CompareTo(ReceivedOnlineMessage<TInformation, TBody> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing a null obj throws NullReferenceException, and an object of another type throws
    /// InvalidCastException; neither returns an order.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReceivedOnlineMessage<TInformation, TBody>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ReceivedOnlineMessage<TInformation, TBody>)obj;
        int num;
        // The sender decides first, then the body, and TimeReceived breaks the final tie with the
        // earlier message first. Two messages from one sender with equal bodies thus sort by
        // arrival.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, from, other.from);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, body, other.body);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, timeReceived, other.timeReceived);
    }

    /// <summary>
    /// Folds the fields in reverse declaration order: time, then body, then sender. At each step,
    /// num becomes -1640531527 plus the field hash plus (num &lt;&lt; 6) + (num &gt;&gt; 2). The
    /// first step, with num = 0, is simply the constant plus the time hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, timeReceived) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, body) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, from) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; chain stops at the first unequal field, so a differing sender means the
    /// bodies and times are never compared.
    /// </summary>
    public bool Equals(ReceivedOnlineMessage<TInformation, TBody> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, from, obj.from)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, body, obj.body)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, timeReceived, obj.timeReceived);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ReceivedOnlineMessage<TInformation, TBody> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality lets NaN equal itself, keeping the method reflexive for
    /// hash-based collections.
    /// </summary>
    public bool Equals(ReceivedOnlineMessage<TInformation, TBody> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(from, obj.from)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(body, obj.body)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(timeReceived, obj.timeReceived);

    /// <summary>
    /// A type test instead of a cast, so null or a foreign object yields false.
    /// </summary>
    public override bool Equals(object obj) => obj is ReceivedOnlineMessage<TInformation, TBody> other && Equals(other);
}
