/*
 * Holds one incoming message as an immutable value with three parts: the sender, the body and the
 * arrival time. On top of these it gives F# structural equality, ordering, hashing and "%A"
 * printing. The constructor is the only place the three backing fields are set, and the properties
 * only read them back. Every ordering call ends in CompareTo(object, IComparer), every equality
 * call ends in one of the two typed Equals overloads, and GetHashCode reads the same three fields.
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
/// A message came in from From at TimeReceived.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ReceivedEvent<Recipient, Address> : IEquatable<ReceivedEvent<Recipient, Address>>, IStructuralEquatable, IComparable<ReceivedEvent<Recipient, Address>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Recipient bbh;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Recipient From
    {
        [DebuggerNonUserCode] get => bbh;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ReceivedBody<Address> bbi;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ReceivedBody<Address> Body
    {
        [DebuggerNonUserCode] get => bbi;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset bbj;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset TimeReceived
    {
        [DebuggerNonUserCode] get => bbj;
    }

    /// <summary>
    /// DynamicDependency tells the .NET trimmer to keep this struct's fields and properties
    /// whenever the constructor is kept, so reflection-based printing still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedEvent<,>))]
    public ReceivedEvent(Recipient from, ReceivedBody<Address> body, DateTimeOffset timeReceived)
    {
        this.bbh = from;
        this.bbi = body;
        this.bbj = timeReceived;
    }

    /// <summary>
    /// Uses F#'s structured "%A" printer, which walks the record's fields, so the text changes if
    /// fields are added or renamed.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedEvent<Recipient, Address>, string>, Unit, string, string, ReceivedEvent<Recipient, Address>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and uses F#'s generic comparer, so the typed and untyped calls rank
    /// values alike.
    /// </summary>
    public int CompareTo(ReceivedEvent<Recipient, Address> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes to this struct type: a null argument throws NullReferenceException and any other
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReceivedEvent<Recipient, Address>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Example: for two events with equal senders and equal bodies, only the times decide, and
        // the earlier instant ranks lower.
        var other = (ReceivedEvent<Recipient, Address>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbh, other.bbh);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbi, other.bbi);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbj, other.bbj);
    }

    /// <summary>
    /// Mixes the fields in reverse declaration order, time first and sender last. Each step adds
    /// the constant, the field's hash, the running value shifted left 6 and the running value
    /// shifted right 2. From 0, the first step gives -1640531527 plus the time's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbj) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbi) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbh) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so each field is hashed by F#'s structural rules.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The &amp;&amp; chain stops at the first unequal field, so later fields are not read after a
    /// mismatch.
    /// </summary>
    public bool Equals(ReceivedEvent<Recipient, Address> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbh, obj.bbh)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbi, obj.bbi)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbj, obj.bbj);

    /// <summary>
    /// Null, or any object that is not this struct with the same type arguments, is unequal rather
    /// than an error.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ReceivedEvent<Recipient, Address> other && Equals(other, comp);

    /// <summary>
    /// Makes the same field-by-field check without a caller comparer, using F#'s ER equality on
    /// each field.
    /// </summary>
    public bool Equals(ReceivedEvent<Recipient, Address> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbh, obj.bbh)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbi, obj.bbi)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbj, obj.bbj);

    public override bool Equals(object obj) => obj is ReceivedEvent<Recipient, Address> other && Equals(other);
}
