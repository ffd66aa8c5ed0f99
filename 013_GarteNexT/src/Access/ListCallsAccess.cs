/*
 * Holds two independent optional list-calls levels in an immutable value type: one for the
 * employee's own calls and one for anyone's. Either slot may be ValueNone, and a present slot
 * carries a ListCallsAccessLevel. Equality, hashing and ordering are structural over both slots
 * through FSharp.Core generic primitives, so two values with the same slots behave identically in
 * sets, maps and sorting.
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
/// The right to list one's own calls and the right to list anyone's, each kept apart.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct ListCallsAccess : IEquatable<ListCallsAccess>, IStructuralEquatable, IComparable<ListCallsAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<ListCallsAccessLevel> mineAccess;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<ListCallsAccessLevel> Mine
    {
        [DebuggerNonUserCode] get => mineAccess;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<ListCallsAccessLevel> anyAccess;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<ListCallsAccessLevel> Any
    {
        [DebuggerNonUserCode] get => anyAccess;
    }

    /// <summary>
    /// Stores both options unchanged. No rule links the two slots, so any combination is accepted,
    /// including both being ValueNone.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ListCallsAccess))]
    public ListCallsAccess(FSharpValueOption<ListCallsAccessLevel> mine, FSharpValueOption<ListCallsAccessLevel> any)
    {
        this.mineAccess = mine;
        this.anyAccess = any;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ListCallsAccess, string>, Unit, string, string, ListCallsAccess>("%+A")).Invoke(this);

    public int CompareTo(ListCallsAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((ListCallsAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ListCallsAccess)obj;
        int num;
        // The Mine slot decides first. ValueNone is the first case of the F# value option, so a
        // ValueNone slot sorts before any ValueSome slot.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mineAccess, other.mineAccess);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, anyAccess, other.anyAccess);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Hashes the slots in reverse declaration order. Starting from 0, each step adds three
        // things to the fixed constant: the slot's hash, the running value shifted left by 6, and
        // the running value shifted right by 2. Example: the first step gives the constant plus
        // the hash of anyAccess, because both shifts of 0 are 0.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, anyAccess) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mineAccess) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ListCallsAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mineAccess, obj.mineAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, anyAccess, obj.anyAccess);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ListCallsAccess other && Equals(other, comp);

    /// <summary>
    /// Uses the equivalence-relation form of F# generic equality on each slot rather than a passed
    /// comparer. The second slot is checked only when the first matches.
    /// </summary>
    public bool Equals(ListCallsAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mineAccess, obj.mineAccess)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(anyAccess, obj.anyAccess);

    public override bool Equals(object obj) => obj is ListCallsAccess other && Equals(other);
}
