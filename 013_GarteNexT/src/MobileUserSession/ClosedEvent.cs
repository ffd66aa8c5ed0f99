/*
 * Marks when a session was closed, as a one-field immutable record with structural comparison,
 * hashing and equality. Every structural member works on the single DateTimeOffset, so two
 * closures compare, hash and match exactly as their times do.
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
/// The session was closed at attemptDateTime.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ClosedEvent : IEquatable<ClosedEvent>, IStructuralEquatable, IComparable<ClosedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for attemptDateTime, hidden from the debugger.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset _attemptDateTime;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset attemptDateTime
    {
        [DebuggerNonUserCode] get => _attemptDateTime;
    }

    /// <summary>
    /// Keeps the field and property through trimming for the reflection-based %A formatting.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedEvent))]
    public ClosedEvent(DateTimeOffset attemptDateTime)
    {
        this._attemptDateTime = attemptDateTime;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClosedEvent, string>, Unit, string, string, ClosedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and compares with the F# generic comparer, so the typed overload orders exactly like
    /// the untyped one.
    /// </summary>
    public int CompareTo(ClosedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An unboxing cast, so a null or foreign argument throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ClosedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ClosedEvent)obj;
        int num;
        // With one field the result is just the ordering of the two times, earlier first.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _attemptDateTime, other._attemptDateTime);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Since num is 0, the shift terms add nothing, and the result is the constant plus the
        // time's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _attemptDateTime) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ClosedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _attemptDateTime, obj._attemptDateTime);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ClosedEvent other && Equals(other, comp);

    /// <summary>
    /// ER equality on the time, consistent with GetHashCode.
    /// </summary>
    public bool Equals(ClosedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_attemptDateTime, obj._attemptDateTime);

    public override bool Equals(object obj) => obj is ClosedEvent other && Equals(other);
}
