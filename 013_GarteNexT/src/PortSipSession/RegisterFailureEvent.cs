/*
 * Describes a failed account registration as an immutable value: the reason text, a numeric code,
 * the SIP message text and the moment. Equality, ordering and hashing each use all four fields in
 * the same way as the other event structs. Two failures with the same code but different message
 * text are therefore distinct values. Sorting groups failures by reason text before code, so the
 * code alone does not order them.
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
/// The SIP account failed to register, with the server's Code and Reason.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RegisterFailureEvent : IEquatable<RegisterFailureEvent>, IStructuralEquatable, IComparable<RegisterFailureEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string reason;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Reason
    {
        [DebuggerNonUserCode] get => reason;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int code;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int Code
    {
        [DebuggerNonUserCode] get => code;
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

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegisterFailureEvent))]
    public RegisterFailureEvent(string reason, int code, string sipMessage, DateTimeOffset time)
    {
        this.reason = reason;
        this.code = code;
        this.sipMessage = sipMessage;
        this.time = time;
    }

    /// <summary>
    /// %+A prints each field with its name, including the full sipMessage text.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RegisterFailureEvent, string>, Unit, string, string, RegisterFailureEvent>("%+A")).Invoke(this);

    public int CompareTo(RegisterFailureEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RegisterFailureEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RegisterFailureEvent)obj;
        int num;
        // Reason text leads, so two failures with different reasons are ordered by that text even
        // if their codes would order them the other way. Code decides only between equal reasons.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, reason, other.reason);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, code, other.code);
        if (num != 0) return num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sipMessage, other.sipMessage);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Time enters first and reason last, the reverse of declaration order. The mixing formula
        // matches the other event structs, so equal field values yield equal hashes.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sipMessage) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, code) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, reason) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Passes F#'s generic equality comparer, so this hash agrees with the comparer-taking Equals
    /// over the same four fields.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Evaluates left to right and short-circuits: if reason differs, code, sipMessage and time are
    /// not examined.
    /// </summary>
    public bool Equals(RegisterFailureEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, reason, obj.reason)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, code, obj.code)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sipMessage, obj.sipMessage)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is RegisterFailureEvent other && Equals(other, comp);

    /// <summary>
    /// Same fields and order as above, but with F#'s equivalence-relation equality and no comparer
    /// argument.
    /// </summary>
    public bool Equals(RegisterFailureEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(reason, obj.reason)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(code, obj.code)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sipMessage, obj.sipMessage)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// Calls the typed Equals only for a boxed RegisterFailureEvent; null or other types give
    /// false.
    /// </summary>
    public override bool Equals(object obj) => obj is RegisterFailureEvent other && Equals(other);
}
