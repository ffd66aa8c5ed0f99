/*
 * Records that an employee's PIN changed, carrying the new Pin in one read-only struct field.
 * Equality, ordering and hashing hand that field to FSharp.Core generic helpers, which in turn
 * reach Pin's own ordinal members. The typed CompareTo boxes the struct and reuses the IComparer
 * overload with the generic comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee;

/// <summary>
/// An employee's PIN was set to Pin.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct PinUpdatedEvent : IEquatable<PinUpdatedEvent>, IStructuralEquatable, IComparable<PinUpdatedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set by the constructor and exposed as Pin. A default value leaves it null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Pin pb;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Pin Pin
    {
        [DebuggerNonUserCode] get => pb;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PinUpdatedEvent))]
    public PinUpdatedEvent(Pin pin)
    {
        this.pb = pin;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PinUpdatedEvent, string>, Unit, string, string, PinUpdatedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Routing through the IComparer overload keeps the typed and boxed comparisons identical.
    /// </summary>
    public int CompareTo(PinUpdatedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PinUpdatedEvent)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (PinUpdatedEvent)obj;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, pb, other.pb);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // A single fold step from 0: the result is -1640531527 plus the Pin's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pb) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PinUpdatedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, pb, obj.pb);

    public bool Equals(object obj, IEqualityComparer comp) => obj is PinUpdatedEvent other && Equals(other, comp);

    /// <summary>
    /// Two events that both hold a null Pin, such as default values, compare equal.
    /// </summary>
    public bool Equals(PinUpdatedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(pb, obj.pb);

    public override bool Equals(object obj) => obj is PinUpdatedEvent other && Equals(other);
}
