/*
 * Records one outgoing message as an immutable value: the recipient as TInformation, the SentBody
 * sent, and the time it was sent. Unlike the received records it carries no TBody parameter,
 * because SentBody is not generic. Ordering, hashing and equality walk recipient, body and time in
 * turn using the F# generic primitives, so two events match only when all three do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.T.OnlineMessage;

namespace GarteNex.T.OnlineMessageOld;

/// <summary>
/// An old-format message went out.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct SentEvent<TInformation> : IEquatable<SentEvent<TInformation>>, IStructuralEquatable, IComparable<SentEvent<TInformation>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TInformation to;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TInformation To
    {
        [DebuggerNonUserCode] get => to;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SentBody body;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public SentBody Body
    {
        [DebuggerNonUserCode] get => body;
    }

    /// <summary>
    /// DateTimeOffset equality and ordering use the UTC instant, so equal moments recorded with
    /// different offsets match.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset timeSent;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTimeOffset TimeSent
    {
        [DebuggerNonUserCode] get => timeSent;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentEvent<>))]
    public SentEvent(TInformation to, SentBody body, DateTimeOffset timeSent)
    {
        this.to = to;
        this.body = body;
        this.timeSent = timeSent;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SentEvent<TInformation>, string>, Unit, string, string, SentEvent<TInformation>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes obj to reuse the comparer overload with F#'s generic comparer.
    /// </summary>
    public int CompareTo(SentEvent<TInformation> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException on null and InvalidCastException on any other type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SentEvent<TInformation>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (SentEvent<TInformation>)obj;
        int num;
        // The recipient decides first and the body second. Only when both tie does timeSent order
        // the events, with the earlier send first.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, to, other.to);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, body, other.body);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, timeSent, other.timeSent);
    }

    /// <summary>
    /// Mixes timeSent, then body, then to; each step adds the constant, the field hash and (num
    /// &lt;&lt; 6) + (num &gt;&gt; 2) of the running value. The first step, from num = 0, gives
    /// -1640531527 plus the time hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, timeSent) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, body) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, to) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Stops at the first unequal field, using the caller's comparer for each one.
    /// </summary>
    public bool Equals(SentEvent<TInformation> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, to, obj.to)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, body, obj.body)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, timeSent, obj.timeSent);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SentEvent<TInformation> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality treats NaN as equal to itself, keeping equality reflexive for
    /// dictionary keys.
    /// </summary>
    public bool Equals(SentEvent<TInformation> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(to, obj.to)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(body, obj.body)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(timeSent, obj.timeSent);

    /// <summary>
    /// Null or a foreign type is unequal rather than an error.
    /// </summary>
    public override bool Equals(object obj) => obj is SentEvent<TInformation> other && Equals(other);
}
