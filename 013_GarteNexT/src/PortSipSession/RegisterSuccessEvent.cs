/*
 * Describes a successful account registration as an immutable value: status text, numeric status
 * code, the SIP message text and the moment. Equality, ordering and hashing each combine all four
 * fields. The same registration reported at two different instants therefore gives two distinct
 * values. Ordering is by status text first, then code, then message, then time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// The SIP account registered; SipMessage is the server's answer.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RegisterSuccessEvent : IEquatable<RegisterSuccessEvent>, IStructuralEquatable, IComparable<RegisterSuccessEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string statusText;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string StatusText
    {
        [DebuggerNonUserCode] get => statusText;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int statusCode;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int StatusCode
    {
        [DebuggerNonUserCode] get => statusCode;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string sipMessage;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string SipMessage
    {
        [DebuggerNonUserCode] get => sipMessage;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegisterSuccessEvent))]
    public RegisterSuccessEvent(string statusText, int statusCode, string sipMessage, DateTimeOffset time)
    {
        this.statusText = statusText;
        this.statusCode = statusCode;
        this.sipMessage = sipMessage;
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RegisterSuccessEvent, string>, Unit, string, string, RegisterSuccessEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes obj once per call and hands it to the comparer overload with F#'s generic comparer.
    /// </summary>
    public int CompareTo(RegisterSuccessEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or a boxed value of another type, rather than returning a sort
    /// order.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RegisterSuccessEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RegisterSuccessEvent)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, statusText, other.statusText);
        if (num != 0) return num;
        // Two successes with equal status text are told apart by code, so code 200 sorts before
        // code 202.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, statusCode, other.statusCode);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sipMessage, other.sipMessage);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Worked start: num is 0, so the shifts add nothing and num becomes the constant plus
        // hash(time). Each of the next three steps feeds the previous num through the shifts
        // before adding the next field's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sipMessage) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, statusCode) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, statusText) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the given comparer for each field and stops at the first mismatch in declaration order.
    /// </summary>
    public bool Equals(RegisterSuccessEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, statusText, obj.statusText)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, statusCode, obj.statusCode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sipMessage, obj.sipMessage)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    /// <summary>
    /// The type test runs first, so a null or foreign object returns false before any field is
    /// read.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is RegisterSuccessEvent other && Equals(other, comp);

    /// <summary>
    /// Needs no comparer; F#'s equivalence-relation equality checks both strings, the code and the
    /// UTC instant of time.
    /// </summary>
    public bool Equals(RegisterSuccessEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(statusText, obj.statusText)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(statusCode, obj.statusCode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sipMessage, obj.sipMessage)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is RegisterSuccessEvent other && Equals(other);
}
