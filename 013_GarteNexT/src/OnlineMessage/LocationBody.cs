/*
 * Holds one AcquiredGeolocation in a readonly struct and gives it record-style structural
 * equality, hashing, ordering and text. Every overload passes that single field to F#'s
 * LanguagePrimitives generic helpers, so two values match, sort and hash exactly as their payloads
 * do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// Where the user is, sent as a chat message.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct LocationBody : IEquatable<LocationBody>, IStructuralEquatable, IComparable<LocationBody>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly AcquiredGeolocation acquiredGeolocation;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public AcquiredGeolocation AcquiredGeolocation
    {
        [DebuggerNonUserCode] get => acquiredGeolocation;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LocationBody))]
    public LocationBody(AcquiredGeolocation acquiredGeolocation)
    {
        this.acquiredGeolocation = acquiredGeolocation;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LocationBody, string>, Unit, string, string, LocationBody>("%+A")).Invoke(this);

    public int CompareTo(LocationBody obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null or an object of another type throws instead of returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((LocationBody)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (LocationBody)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, acquiredGeolocation, other.acquiredGeolocation);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Because num starts at 0, both shift terms add nothing, so the result is the payload hash
        // plus -1640531527; a payload hash of 1640531527, for example, gives 0.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, acquiredGeolocation) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(LocationBody obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, acquiredGeolocation, obj.acquiredGeolocation);

    public bool Equals(object obj, IEqualityComparer comp) => obj is LocationBody other && Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality, under which a NaN inside the payload equals itself, so
    /// this agrees with GetHashCode; the comparer overload above leaves that choice to comp.
    /// </summary>
    public bool Equals(LocationBody obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(acquiredGeolocation, obj.acquiredGeolocation);

    public override bool Equals(object obj) => obj is LocationBody other && Equals(other);
}
