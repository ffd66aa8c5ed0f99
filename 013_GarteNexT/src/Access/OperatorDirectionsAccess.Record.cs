/*
 * Wraps a Level for operators' directions in an immutable struct with value semantics. Every
 * comparison, equality test and hash goes straight to FSharp.Core's generic routines on that one
 * field, so two values behave exactly as their Level values do.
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
/// The right over operators' directions.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct OperatorDirectionsAccess : IEquatable<OperatorDirectionsAccess>, IStructuralEquatable, IComparable<OperatorDirectionsAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level directions;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Directions
    {
        [DebuggerNonUserCode] get => directions;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OperatorDirectionsAccess))]
    public OperatorDirectionsAccess(Level directions)
    {
        this.directions = directions;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OperatorDirectionsAccess, string>, Unit, string, string, OperatorDirectionsAccess>("%+A")).Invoke(this);

    public int CompareTo(OperatorDirectionsAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((OperatorDirectionsAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // obj is unboxed; a null or a boxed value of another type throws rather than being
        // ordered.
        var other = (OperatorDirectionsAccess)obj;
        int num;
        // The sign and size of the result are whatever generic comparison of the two Level values
        // yields, with comp passed on to it.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, directions, other.directions);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from 0, the mixing terms add nothing for this one field, leaving the constant
        // plus the Level hash, with overflow wrapping.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, directions) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// comp is handed to the Level comparison, so a caller can supply its own equality for the
    /// field.
    /// </summary>
    public bool Equals(OperatorDirectionsAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, directions, obj.directions);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OperatorDirectionsAccess other && Equals(other, comp);

    /// <summary>
    /// Reached from the typed and object Equals overloads; it uses ER generic equality and no
    /// comparer argument.
    /// </summary>
    public bool Equals(OperatorDirectionsAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(directions, obj.directions);

    public override bool Equals(object obj) => obj is OperatorDirectionsAccess other && Equals(other);
}
