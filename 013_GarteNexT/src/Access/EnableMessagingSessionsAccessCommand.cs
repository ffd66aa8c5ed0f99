/*
 * Holds one optional SendSmsAccess in an immutable F# record struct, and its equality, hashing,
 * ordering and printed text all come from that single field. The overloads without a comparer feed
 * the ones with one: CompareTo passes the F# generic comparer, GetHashCode passes the generic
 * equality comparer, and plain Equals uses F# ER equality. With only one field, ordering is the
 * option's own ordering, in which ValueNone sorts before any ValueSome. A default value of the
 * struct holds ValueNone.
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
/// Gives messaging sessions access, with or without sending SMS.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnableMessagingSessionsAccessCommand : IEquatable<EnableMessagingSessionsAccessCommand>, IStructuralEquatable, IComparable<EnableMessagingSessionsAccessCommand>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<SendSmsAccess> sendSms;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<SendSmsAccess> SendSms
    {
        [DebuggerNonUserCode] get => sendSms;
    }

    /// <summary>
    /// Keeps this struct's fields and properties through trimming, since the %A formatting in
    /// ToString reads them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnableMessagingSessionsAccessCommand))]
    public EnableMessagingSessionsAccessCommand(FSharpValueOption<SendSmsAccess> sendSms)
    {
        this.sendSms = sendSms;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnableMessagingSessionsAccessCommand, string>, Unit, string, string, EnableMessagingSessionsAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(EnableMessagingSessionsAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// This unboxes obj, so a null obj throws NullReferenceException and any other type throws
    /// InvalidCastException, whereas Equals(object) returns false for both.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EnableMessagingSessionsAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnableMessagingSessionsAccessCommand)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, sendSms, other.sendSms);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so the shift term is 0 and the hash is -1640531527 plus the field's
        // hash; a field hash of 10 gives -1640531517.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, sendSms) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnableMessagingSessionsAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sendSms, obj.sendSms);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EnableMessagingSessionsAccessCommand other && Equals(other, comp);

    public bool Equals(EnableMessagingSessionsAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sendSms, obj.sendSms);

    public override bool Equals(object obj) => obj is EnableMessagingSessionsAccessCommand other && Equals(other);
}
