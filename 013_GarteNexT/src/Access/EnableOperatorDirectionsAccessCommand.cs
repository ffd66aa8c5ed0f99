/*
 * Wraps one Level, stored in aok and read through Directions, as an immutable F# record struct
 * whose equality, hash, order and printed form all derive from that value. The members without a
 * comparer delegate: CompareTo goes to the comparer overload with the F# generic comparer,
 * GetHashCode goes to the generic equality comparer, and Equals(object) uses the ER form of F#
 * generic equality. Two commands compare exactly as their Level values do, since no other field
 * breaks ties.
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
/// Gives operator directions access, reaching as far as Directions.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnableOperatorDirectionsAccessCommand : IEquatable<EnableOperatorDirectionsAccessCommand>, IStructuralEquatable, IComparable<EnableOperatorDirectionsAccessCommand>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level aok;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Directions
    {
        [DebuggerNonUserCode] get => aok;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnableOperatorDirectionsAccessCommand))]
    public EnableOperatorDirectionsAccessCommand(Level directions)
    {
        this.aok = directions;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnableOperatorDirectionsAccessCommand, string>, Unit, string, string, EnableOperatorDirectionsAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(EnableOperatorDirectionsAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// obj must be a boxed EnableOperatorDirectionsAccessCommand: a null fails to unbox with
    /// NullReferenceException, and any other type fails with InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EnableOperatorDirectionsAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnableOperatorDirectionsAccessCommand)obj;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aok, other.aok);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num = 0 the mix term is 0, leaving -1640531527 + h; for h = -3 the result is
        // -1640531530.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aok) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnableOperatorDirectionsAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aok, obj.aok);

    /// <summary>
    /// This is a type test, not a cast, so null or a different type yields false here instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is EnableOperatorDirectionsAccessCommand other && Equals(other, comp);

    public bool Equals(EnableOperatorDirectionsAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aok, obj.aok);

    public override bool Equals(object obj) => obj is EnableOperatorDirectionsAccessCommand other && Equals(other);
}
