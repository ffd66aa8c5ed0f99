/*
 * Wraps one Access value in a single-case F# union so that an employee's rights travel as a type
 * of their own. Values are built through NewState because the constructor is internal, and Item
 * reads the wrapped value back. Comparison, hashing and equality hand that one field to F# generic
 * operations, with the null checks done on the wrapper.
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
/// An employee's access rights as their events leave them.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only data, so two States are equal, ordered and hashed exactly as their Access values
    /// are.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Access item;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public Access Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State))]
    [DebuggerNonUserCode]
    internal State(Access item)
    {
        this.item = item;
    }

    /// <summary>
    /// Allocates a new wrapper on each call, so two States built from one Access are equal by value
    /// yet distinct objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State NewState(Access item) => new State(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // The union has a single case, so the tag is 0 for every value.
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    public int CompareTo(State obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((State)obj);

    /// <summary>
    /// Fields are compared in order; a null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State)obj;
        // A null argument gives 1, so any State sorts after null.
        if (other is null) return 1;
        int num;
        // The result is whatever F# generic comparison gives for the two Access values, with comp
        // passed down to their parts.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Since num starts at 0 the shift terms add nothing, so the result is -1640531527 plus the
        // field's hash; a field hash of 5 gives -1640531522.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Without a comparer this uses F# generic equality directly on the two Access values; null is
    /// never equal.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is State other && Equals(other);
}
