/*
 * Carries one bool, the new visibility, as an immutable value with F# structural equality,
 * hashing, ordering and %+A printing over that single field. Events compare as their flags do, so
 * one carrying false sorts before one carrying true. Equal flags give equal events and equal
 * hashes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Access;

/// <summary>
/// Whether an access level is shown was set to NewValue.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct VisibleUpdatedEvent : IEquatable<VisibleUpdatedEvent>, IStructuralEquatable, IComparable<VisibleUpdatedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state; NewValue exposes it, and each comparison and hash reads it directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool newValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool NewValue
    {
        [DebuggerNonUserCode] get => newValue;
    }

    /// <summary>
    /// Keeps the field and property for trimmed builds that reach the struct by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VisibleUpdatedEvent))]
    public VisibleUpdatedEvent(bool newValue)
    {
        this.newValue = newValue;
    }

    /// <summary>
    /// Prints the field name and value with F# %+A, for logs and the debugger only.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VisibleUpdatedEvent, string>, Unit, string, string, VisibleUpdatedEvent>("%+A")).Invoke(this);

    public int CompareTo(VisibleUpdatedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((VisibleUpdatedEvent)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (VisibleUpdatedEvent)obj;
        // Unboxes before comparing, so null or another type throws; otherwise false against true
        // gives a negative result.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, newValue, other.newValue);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Only two results are possible, -1640531527 plus the hash of false or of true, since num
        // starts at 0 and the shift term adds nothing.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, newValue) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Delegates to comp, so a custom IEqualityComparer decides what counts as equal flags.
    /// </summary>
    public bool Equals(VisibleUpdatedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, newValue, obj.newValue);

    public bool Equals(object obj, IEqualityComparer comp) => obj is VisibleUpdatedEvent other && Equals(other, comp);

    /// <summary>
    /// Compares the flag with F#'s equivalence-relation equality instead of a supplied comparer,
    /// matching GetHashCode().
    /// </summary>
    public bool Equals(VisibleUpdatedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(newValue, obj.newValue);

    /// <summary>
    /// False for null or a boxed value of another type.
    /// </summary>
    public override bool Equals(object obj) => obj is VisibleUpdatedEvent other && Equals(other);
}
