/*
 * Records one outgoing message as an immutable four-part value: the recipient, the sender, the
 * body and the send time. The recipient and sender types are independent type parameters. F#
 * structural equality, ordering, hashing and "%A" printing are built from these four fields. All
 * ordering goes through CompareTo(object, IComparer), which checks To, From, Body and TimeSent in
 * that order. Equality goes through the two typed Equals overloads. Body is a SentBody reference,
 * so its own comparison and equality decide ties on the first two fields.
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
/// A message went out from From to To at TimeSent.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct SentEvent<Recipient, Sender> : IEquatable<SentEvent<Recipient, Sender>>, IStructuralEquatable, IComparable<SentEvent<Recipient, Sender>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backs To and is the first sort key, so events sort by recipient first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Recipient bbk;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Recipient To
    {
        [DebuggerNonUserCode] get => bbk;
    }

    /// <summary>
    /// Backs From, the second sort key; its type comes from the Sender type parameter.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Sender bbl;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Sender From
    {
        [DebuggerNonUserCode] get => bbl;
    }

    /// <summary>
    /// Backs Body; SentBody is a class, so a default-constructed struct holds null here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SentBody bbm;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SentBody Body
    {
        [DebuggerNonUserCode] get => bbm;
    }

    /// <summary>
    /// Backs TimeSent; it breaks ties last and is mixed into the hash first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset bbn;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTimeOffset TimeSent
    {
        [DebuggerNonUserCode] get => bbn;
    }

    /// <summary>
    /// DynamicDependency keeps this struct's fields and properties alive through trimming whenever
    /// the constructor is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentEvent<,>))]
    public SentEvent(Recipient to, Sender from, SentBody body, DateTimeOffset timeSent)
    {
        this.bbk = to;
        this.bbl = from;
        this.bbm = body;
        this.bbn = timeSent;
    }

    /// <summary>
    /// Uses F#'s structured "%A" printer over the four fields.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SentEvent<Recipient, Sender>, string>, Unit, string, string, SentEvent<Recipient, Sender>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and ranks with F#'s generic comparer, so the typed and untyped overloads agree.
    /// </summary>
    public int CompareTo(SentEvent<Recipient, Sender> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException on null and InvalidCastException on a different type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SentEvent<Recipient, Sender>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Example: two events to the same recipient from the same sender with equal bodies order
        // by TimeSent, the earlier instant first. A difference in To decides at once, and later
        // fields are not read.
        var other = (SentEvent<Recipient, Sender>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbk, other.bbk);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbl, other.bbl);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbm, other.bbm);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbn, other.bbn);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Mixes all four fields in reverse order: TimeSent, Body, From, then To. Each step adds
        // the constant, the field hash and the running value shifted left 6 and right 2. Starting
        // at 0, step one yields -1640531527 plus the time's hash, and each later step folds the
        // previous total into the next field.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbn) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbm) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbl) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbk) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Hashes each field with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; chain stops at the first mismatch, so later fields are not compared once To
    /// or From differ.
    /// </summary>
    public bool Equals(SentEvent<Recipient, Sender> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbk, obj.bbk)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbl, obj.bbl)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbm, obj.bbm)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbn, obj.bbn);

    /// <summary>
    /// Null, or an object of any other type, is unequal rather than an error.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is SentEvent<Recipient, Sender> other && Equals(other, comp);

    /// <summary>
    /// Makes the same four-field check using F#'s ER equality instead of a caller comparer.
    /// </summary>
    public bool Equals(SentEvent<Recipient, Sender> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbk, obj.bbk)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbl, obj.bbl)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbm, obj.bbm)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbn, obj.bbn);

    public override bool Equals(object obj) => obj is SentEvent<Recipient, Sender> other && Equals(other);
}
