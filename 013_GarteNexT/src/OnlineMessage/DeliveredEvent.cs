/*
 * Wraps the delivery time of a sent message as an immutable value; equality, ordering and hashing
 * all reduce to that one time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// A sent message reached the phone at TimeDelivered.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct DeliveredEvent : IEquatable<DeliveredEvent>, IStructuralEquatable, IComparable<DeliveredEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing store for TimeDelivered; the comparison, hash and equality members read it directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset bbo;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset TimeDelivered
    {
        [DebuggerNonUserCode] get => bbo;
    }

    /// <summary>
    /// Stored unchecked; a default instance reports DateTimeOffset.MinValue.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DeliveredEvent))]
    public DeliveredEvent(DateTimeOffset timeDelivered)
    {
        this.bbo = timeDelivered;
    }

    /// <summary>
    /// F# %+A formatting of the record and its one field.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DeliveredEvent, string>, Unit, string, string, DeliveredEvent>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, matching the structural overload called with that comparer.
    /// </summary>
    public int CompareTo(DeliveredEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or for a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DeliveredEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (DeliveredEvent)obj;
        int num;
        // Orders by UTC instant, so deliveries at the same moment under different offsets tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bbo, other.bbo);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // From num 0 the result is -1640531527 plus the time's hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bbo) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(DeliveredEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bbo, obj.bbo);

    public bool Equals(object obj, IEqualityComparer comp) => obj is DeliveredEvent other && Equals(other, comp);

    /// <summary>
    /// Equal only when both times mark the same instant.
    /// </summary>
    public bool Equals(DeliveredEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bbo, obj.bbo);

    /// <summary>
    /// False for null or another type.
    /// </summary>
    public override bool Equals(object obj) => obj is DeliveredEvent other && Equals(other);
}
