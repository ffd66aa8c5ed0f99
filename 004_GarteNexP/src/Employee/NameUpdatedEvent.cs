/*
 * Records that an employee's name changed, carrying the new Name in a single read-only struct
 * field. Comparison, equality and hashing all hand that field to FSharp.Core generic helpers, so
 * they follow Name's own ordinal rules. The typed CompareTo boxes the struct and goes through the
 * IComparer overload with the generic comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee;

/// <summary>
/// An employee's name was set to Name.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct NameUpdatedEvent : IEquatable<NameUpdatedEvent>, IStructuralEquatable, IComparable<NameUpdatedEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set by the constructor and exposed as Name. A default-constructed event leaves it null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Name oy;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Name Name
    {
        [DebuggerNonUserCode] get => oy;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NameUpdatedEvent))]
    public NameUpdatedEvent(Name name)
    {
        this.oy = name;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NameUpdatedEvent, string>, Unit, string, string, NameUpdatedEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Boxing here lets both entry points share the IComparer overload, so they always agree.
    /// </summary>
    public int CompareTo(NameUpdatedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes directly, so a null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((NameUpdatedEvent)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (NameUpdatedEvent)obj;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, oy, other.oy);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // There is only one field and num starts at 0, so the result is -1640531527 plus the
        // Name's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, oy) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(NameUpdatedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, oy, obj.oy);

    public bool Equals(object obj, IEqualityComparer comp) => obj is NameUpdatedEvent other && Equals(other, comp);

    /// <summary>
    /// Two events whose names are both null, such as two default values, count as equal here.
    /// </summary>
    public bool Equals(NameUpdatedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(oy, obj.oy);

    public override bool Equals(object obj) => obj is NameUpdatedEvent other && Equals(other);
}
