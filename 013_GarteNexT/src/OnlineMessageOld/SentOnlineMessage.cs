/*
 * Holds an outgoing old-format message as an immutable value: the recipient, the SentBody, and an
 * OnlineMessageStatus. Unlike SentEvent, it stores a status where SentEvent stores a time.
 * Ordering, hashing and equality walk recipient, body and status through the F# generic
 * primitives. Because the struct is readonly, recording a new status means building a new value
 * with the constructor.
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
/// An old-format message to the user.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct SentOnlineMessage<TInformation> : IEquatable<SentOnlineMessage<TInformation>>, IStructuralEquatable, IComparable<SentOnlineMessage<TInformation>>, IComparable, IStructuralComparable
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
    /// Compared and hashed as a full field, so two messages that differ only in status are unequal
    /// and hash apart.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly OnlineMessageStatus status;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public OnlineMessageStatus Status
    {
        [DebuggerNonUserCode] get => status;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentOnlineMessage<>))]
    public SentOnlineMessage(TInformation to, SentBody body, OnlineMessageStatus status)
    {
        this.to = to;
        this.body = body;
        this.status = status;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SentOnlineMessage<TInformation>, string>, Unit, string, string, SentOnlineMessage<TInformation>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes obj so the typed overload shares the comparer overload's ordering.
    /// </summary>
    public int CompareTo(SentOnlineMessage<TInformation> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException for null and InvalidCastException for another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SentOnlineMessage<TInformation>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (SentOnlineMessage<TInformation>)obj;
        int num;
        // The recipient decides first and the body second. The status breaks ties by whatever
        // ordering OnlineMessageStatus defines, so the same message in two states sorts by status.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, to, other.to);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, body, other.body);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, status, other.status);
    }

    /// <summary>
    /// Folds status first, then body, then to, each step adding the constant, the field hash and
    /// (num &lt;&lt; 6) + (num &gt;&gt; 2). From num = 0, the first step is -1640531527 plus the
    /// status hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, status) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, body) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, to) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits at the first unequal field, so the status is checked only when recipient and
    /// body already match.
    /// </summary>
    public bool Equals(SentOnlineMessage<TInformation> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, to, obj.to)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, body, obj.body)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, status, obj.status);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SentOnlineMessage<TInformation> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality lets NaN equal itself, keeping equality reflexive for use as a
    /// key.
    /// </summary>
    public bool Equals(SentOnlineMessage<TInformation> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(to, obj.to)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(body, obj.body)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(status, obj.status);

    /// <summary>
    /// Gives false for null or a foreign type instead of throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is SentOnlineMessage<TInformation> other && Equals(other);
}
