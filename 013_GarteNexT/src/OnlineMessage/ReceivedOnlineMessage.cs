/*
 * Holds a message the user sent in as an immutable record of three parts: the sender, the body and
 * the arrival time. On top of these it gives F# structural equality, ordering, hashing and "%A"
 * printing. Only the constructor writes the three backing fields, and the properties return them
 * unchanged. Both CompareTo overloads without a comparer lead to CompareTo(object, IComparer),
 * which checks From, Body and TimeReceived in turn. Equals(object) and Equals(object,
 * IEqualityComparer) unbox and forward to the typed Equals overloads.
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
/// A message the user sent in: who from, what, and when it arrived.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ReceivedOnlineMessage<Recipient, Address> : IEquatable<ReceivedOnlineMessage<Recipient, Address>>, IStructuralEquatable, IComparable<ReceivedOnlineMessage<Recipient, Address>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Recipient bav;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Recipient From
    {
        [DebuggerNonUserCode] get => bav;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ReceivedBody<Address> baw;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ReceivedBody<Address> Body
    {
        [DebuggerNonUserCode] get => baw;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset bax;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset TimeReceived
    {
        [DebuggerNonUserCode] get => bax;
    }

    /// <summary>
    /// DynamicDependency keeps this struct's fields and properties from being trimmed away while
    /// the constructor is in use.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedOnlineMessage<,>))]
    public ReceivedOnlineMessage(Recipient from, ReceivedBody<Address> body, DateTimeOffset timeReceived)
    {
        this.bav = from;
        this.baw = body;
        this.bax = timeReceived;
    }

    /// <summary>
    /// Renders through F#'s structured "%A" printer, which lists each field by name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedOnlineMessage<Recipient, Address>, string>, Unit, string, string, ReceivedOnlineMessage<Recipient, Address>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and ranks it with F#'s generic comparer, so typed and untyped comparison
    /// agree.
    /// </summary>
    public int CompareTo(ReceivedOnlineMessage<Recipient, Address> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing fails with NullReferenceException on null and InvalidCastException on another type;
    /// it never returns a rank for these.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReceivedOnlineMessage<Recipient, Address>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Example: two messages from equal senders with equal bodies are ranked by arrival, so the
        // earlier instant comes first.
        var other = (ReceivedOnlineMessage<Recipient, Address>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bav, other.bav);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, baw, other.baw);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bax, other.bax);
    }

    /// <summary>
    /// Mixes fields from last to first, that is time, body, then sender. Each step is the constant
    /// plus the field hash plus the running value shifted left 6 and right 2. With num at 0, step
    /// one leaves -1640531527 plus the time's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bax) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, baw) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bav) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Hashes each field with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits, so a mismatch on From means Body and TimeReceived are never compared.
    /// </summary>
    public bool Equals(ReceivedOnlineMessage<Recipient, Address> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bav, obj.bav)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, baw, obj.baw)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bax, obj.bax);

    /// <summary>
    /// Returns false for null or for an object of any other type, instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ReceivedOnlineMessage<Recipient, Address> other && Equals(other, comp);

    /// <summary>
    /// Makes the same three-field check as the comparer overload, but with F#'s ER equality and no
    /// caller comparer.
    /// </summary>
    public bool Equals(ReceivedOnlineMessage<Recipient, Address> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bav, obj.bav)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(baw, obj.baw)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bax, obj.bax);

    public override bool Equals(object obj) => obj is ReceivedOnlineMessage<Recipient, Address> other && Equals(other);
}
