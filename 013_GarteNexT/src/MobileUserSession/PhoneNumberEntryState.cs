/*
 * Holds the single timestamp of the phone-number-entry stage as an immutable struct. Equality,
 * hashing and ordering all reduce to comparing or hashing that one DateTimeOffset, under whichever
 * comparer is in use.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// Phone number entry, begun when the terms were agreed to or the last number was cleared, at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PhoneNumberEntryState : IEquatable<PhoneNumberEntryState>, IStructuralEquatable, IComparable<PhoneNumberEntryState>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Stores the time as given. default(PhoneNumberEntryState) bypasses this and leaves Time at
    /// default(DateTimeOffset).
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PhoneNumberEntryState))]
    public PhoneNumberEntryState(DateTimeOffset time)
    {
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PhoneNumberEntryState, string>, Unit, string, string, PhoneNumberEntryState>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the value and goes through the comparer overload with the generic comparer of F# core.
    /// </summary>
    public int CompareTo(PhoneNumberEntryState obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so null or an object of another type throws instead of being ordered.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PhoneNumberEntryState)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (PhoneNumberEntryState)obj;
        int num;
        // With one field, the result is simply how the two times compare. An earlier time gives a
        // negative number.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from num = 0, both shifts are 0, so the hash is the fixed constant plus the
        // hash of time.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal exactly when the two times are equal under comp.
    /// </summary>
    public bool Equals(PhoneNumberEntryState obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    /// <summary>
    /// False for null or another type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is PhoneNumberEntryState other && Equals(other, comp);

    public bool Equals(PhoneNumberEntryState obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    /// <summary>
    /// False for null or another type; otherwise only the times are compared.
    /// </summary>
    public override bool Equals(object obj) => obj is PhoneNumberEntryState other && Equals(other);
}
