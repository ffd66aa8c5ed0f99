/*
 * Wraps one confirmation time as an immutable value whose equality, ordering and hash all come
 * from that time alone.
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
/// The code was confirmed at confirmedDateTime.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct VerifiedEvent : IEquatable<VerifiedEvent>, IStructuralEquatable, IComparable<VerifiedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset _confirmedDateTime;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset confirmedDateTime
    {
        [DebuggerNonUserCode] get => _confirmedDateTime;
    }

    /// <summary>
    /// The time is stored as given; default(VerifiedEvent) holds DateTimeOffset.MinValue.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VerifiedEvent))]
    public VerifiedEvent(DateTimeOffset confirmedDateTime)
    {
        this._confirmedDateTime = confirmedDateTime;
    }

    /// <summary>
    /// F# %+A formatting, showing the field name and the time.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VerifiedEvent, string>, Unit, string, string, VerifiedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, matching the structural overload called with that comparer.
    /// </summary>
    public int CompareTo(VerifiedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast throws for null or for a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((VerifiedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (VerifiedEvent)obj;
        int num;
        // DateTimeOffset orders by UTC instant, so 12:00 at +01:00 and 11:00 at +00:00 return 0.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _confirmedDateTime, other._confirmedDateTime);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // From num 0 the shifts vanish, leaving -1640531527 plus the time's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _confirmedDateTime) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(VerifiedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _confirmedDateTime, obj._confirmedDateTime);

    public bool Equals(object obj, IEqualityComparer comp) => obj is VerifiedEvent other && Equals(other, comp);

    /// <summary>
    /// Equal only when both times name the same instant, whatever their offsets.
    /// </summary>
    public bool Equals(VerifiedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_confirmedDateTime, obj._confirmedDateTime);

    /// <summary>
    /// False for null or another type rather than an exception.
    /// </summary>
    public override bool Equals(object obj) => obj is VerifiedEvent other && Equals(other);
}
