/*
 * Holds a message sent to the user as an immutable four-part value: the recipient, the sender, the
 * body and a status. There is no time field, unlike the event record for sending. F# structural
 * equality, ordering, hashing and "%A" printing are built from these four fields.
 * CompareTo(object, IComparer) carries all ordering and checks To, From, Body and Status in turn,
 * and the typed Equals overloads carry equality. Because Status comes last, messages that differ
 * only in status are ranked by the status's own comparison.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// A message sent to the user: to whom, by whom, what, and how far it has got.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct SentOnlineMessage<Recipient, Sender> : IEquatable<SentOnlineMessage<Recipient, Sender>>, IStructuralEquatable, IComparable<SentOnlineMessage<Recipient, Sender>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backs To, the first sort key, so messages sort by recipient first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Recipient bay;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Recipient To
    {
        [DebuggerNonUserCode] get => bay;
    }

    /// <summary>
    /// Backs From, typed by the Sender parameter and compared second.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Sender baz;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Sender From
    {
        [DebuggerNonUserCode] get => baz;
    }

    /// <summary>
    /// Backs Body; it holds a class reference, so a default-constructed struct holds null here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SentBody bba;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SentBody Body
    {
        [DebuggerNonUserCode] get => bba;
    }

    /// <summary>
    /// Backs Status; it is compared and checked last but hashed first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly OnlineMessageStatus bbb;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public OnlineMessageStatus Status
    {
        [DebuggerNonUserCode] get => bbb;
    }

    /// <summary>
    /// DynamicDependency keeps this struct's fields and properties through trimming while the
    /// constructor is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentOnlineMessage<,>))]
    public SentOnlineMessage(Recipient to, Sender from, SentBody body, OnlineMessageStatus status)
    {
        this.bay = to;
        this.baz = from;
        this.bba = body;
        this.bbb = status;
    }

    /// <summary>
    /// Prints all four fields with F#'s structured "%A" formatter.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SentOnlineMessage<Recipient, Sender>, string>, Unit, string, string, SentOnlineMessage<Recipient, Sender>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and ranks with F#'s generic comparer.
    /// </summary>
    public int CompareTo(SentOnlineMessage<Recipient, Sender> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException on null and InvalidCastException on any other type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SentOnlineMessage<Recipient, Sender>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Example: two messages with the same recipient, sender and body are ranked only by
        // Status. A difference in To settles the order before any other field is read.
        var other = (SentOnlineMessage<Recipient, Sender>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bay, other.bay);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, baz, other.baz);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bba, other.bba);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbb, other.bbb);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Mixes fields from last to first: Status, Body, From, To. Each step adds the constant,
        // the field hash and the running value shifted left 6 plus shifted right 2. With num at 0,
        // the first step gives -1640531527 plus the status hash.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbb) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bba) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, baz) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bay) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Hashes each field with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits on the first unequal field, so Status is read only when the other three
    /// match.
    /// </summary>
    public bool Equals(SentOnlineMessage<Recipient, Sender> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bay, obj.bay)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, baz, obj.baz)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bba, obj.bba)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbb, obj.bbb);

    /// <summary>
    /// Returns false for null or for a different type instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is SentOnlineMessage<Recipient, Sender> other && Equals(other, comp);

    /// <summary>
    /// Makes the same four-field check with F#'s ER equality and no caller comparer.
    /// </summary>
    public bool Equals(SentOnlineMessage<Recipient, Sender> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bay, obj.bay)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(baz, obj.baz)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bba, obj.bba)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbb, obj.bbb);

    public override bool Equals(object obj) => obj is SentOnlineMessage<Recipient, Sender> other && Equals(other);
}
