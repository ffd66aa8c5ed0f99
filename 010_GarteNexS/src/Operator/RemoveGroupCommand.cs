/*
 * Carries a single value, the group to remove, as an immutable struct whose equality, hashing and
 * ordering all reduce to that value via the F# core generic helpers. The constructor stores its
 * group argument in xa, and Group reads it back. Nothing here checks the value or carries out a
 * removal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// Asks for Group to be removed from the operator's groups; refused with NoGroup when it is not
/// there.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RemoveGroupCommand<T0> : IEquatable<RemoveGroupCommand<T0>>, IStructuralEquatable, IComparable<RemoveGroupCommand<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 xa;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RemoveGroupCommand<>))]
    public RemoveGroupCommand(T0 group)
    {
        // Stored without validation; a null group for a reference T0 is kept as is.
        xa = group;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Group
    {
        [DebuggerNonUserCode] get => xa;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RemoveGroupCommand<T0>, string>, Unit, string, string, RemoveGroupCommand<T0>>("%+A")).Invoke(this);

    public int CompareTo(RemoveGroupCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RemoveGroupCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RemoveGroupCommand<T0>)obj;
        // With one field, the order of two commands is just the order of their groups under comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xa, other.xa);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // From num = 0 the shift term is 0, so the hash is simply -1640531527 + h(xa).
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, xa) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(RemoveGroupCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, xa, obj.xa);

    /// <summary>
    /// Returns false for null or other types; a boxed RemoveGroupCommand of the same T0 is unboxed
    /// and compared.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is RemoveGroupCommand<T0> other && Equals(other, comp);

    public bool Equals(RemoveGroupCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(xa, obj.xa);

    public override bool Equals(object obj) => obj is RemoveGroupCommand<T0> other && Equals(other);
}
