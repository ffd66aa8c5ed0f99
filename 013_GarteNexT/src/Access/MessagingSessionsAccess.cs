/*
 * Holds the messaging-sessions right as an immutable struct whose one field is an optional
 * SendSmsAccess. ValueNone and ValueSome mark whether the SMS right comes with it. Comparison,
 * equality and hashing all hand that field to FSharp.Core's generic routines, so two values match
 * exactly when their options match.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// The right over messaging sessions, with or without sending SMS.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct MessagingSessionsAccess : IEquatable<MessagingSessionsAccess>, IStructuralEquatable, IComparable<MessagingSessionsAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<SendSmsAccess> sendSms;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<SendSmsAccess> SendSms
    {
        [DebuggerNonUserCode] get => sendSms;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MessagingSessionsAccess))]
    public MessagingSessionsAccess(FSharpValueOption<SendSmsAccess> sendSms)
    {
        this.sendSms = sendSms;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MessagingSessionsAccess, string>, Unit, string, string, MessagingSessionsAccess>("%+A")).Invoke(this);

    public int CompareTo(MessagingSessionsAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((MessagingSessionsAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast unboxes obj, so a null or a boxed value of another type throws instead of
        // giving a result.
        var other = (MessagingSessionsAccess)obj;
        int num;
        // Generic comparison of the option puts ValueNone before any ValueSome; two ValueSome
        // values compare their SendSmsAccess contents using comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sendSms, other.sendSms);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num starting at 0, the shift terms add nothing, so the result is the fixed constant
        // plus the field's hash, wrapping on overflow under unchecked arithmetic.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sendSms) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// comp is passed down into the option's equality, so it reaches the SendSmsAccess inside a
    /// ValueSome.
    /// </summary>
    public bool Equals(MessagingSessionsAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sendSms, obj.sendSms);

    public bool Equals(object obj, IEqualityComparer comp) => obj is MessagingSessionsAccess other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's ER form of generic equality and takes no comparer; the typed Equals and
    /// Equals(object) both end here.
    /// </summary>
    public bool Equals(MessagingSessionsAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sendSms, obj.sendSms);

    public override bool Equals(object obj) => obj is MessagingSessionsAccess other && Equals(other);
}
