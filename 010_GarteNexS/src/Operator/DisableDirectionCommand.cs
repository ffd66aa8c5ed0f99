/*
 * Represents a single direction of type T0 as an immutable struct, with every comparison, equality
 * test, hash and string form derived only from that direction through FSharp.Core generic
 * functions. Equal directions make equal commands with equal default hashes, so instances behave
 * predictably as dictionary keys and set members. Overloads that receive a comparer route it to
 * the direction comparison, and the parameterless forms use the FSharp.Core default comparers.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace GarteNex.S.Operator;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct DisableDirectionCommand<T0> : IEquatable<DisableDirectionCommand<T0>>, System.Collections.IStructuralEquatable, IComparable<DisableDirectionCommand<T0>>, IComparable, System.Collections.IStructuralComparable {
    internal readonly T0 directionValue;
    /// <summary>
    /// Asks the trimmer to preserve all fields and properties of the type so reflection over them,
    /// as %A printing does, keeps working.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DisableDirectionCommand<>))]
    public DisableDirectionCommand(T0 direction) {
        directionValue = direction;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Direction {
        [DebuggerNonUserCode()]
        get {
            return directionValue;
        }
    }
    public override string ToString() {
        // The "%+A" format yields the record's structured text with the Direction field labelled.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DisableDirectionCommand<T0>, string>>(new PrintfFormat<FSharpFunc<DisableDirectionCommand<T0>, string>, Unit, string, string, DisableDirectionCommand<T0>>("%+A")).Invoke(this);
    }
    public int CompareTo(DisableDirectionCommand<T0> obj) {
        DisableDirectionCommand<T0> _ = obj;
        // Result comes solely from comparing the directions with the default generic comparer;
        // equal directions give 0.
        return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(GenericComparer, directionValue, _.directionValue);
    }
    public int CompareTo(object obj) {
        // Throws ArgumentException when the argument is null or not this struct type, since no
        // order can be defined.
        return (this as IComparable<DisableDirectionCommand<T0>>).CompareTo(obj is DisableDirectionCommand<T0> ? (DisableDirectionCommand<T0>)obj : throw new ArgumentException("Argument_MustBeCorrectType", "obj"));
    }
    public int CompareTo(object obj, IComparer comp) {
        if (obj is DisableDirectionCommand<T0> && (obj is DisableDirectionCommand<T0>)) {
            DisableDirectionCommand<T0> _ = (DisableDirectionCommand<T0>)obj;
            // Delegates the ordering of the two directions to the comparer the caller passed.
            return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
        }
        else {
            throw new ArgumentException("Argument_MustBeCorrectType", "obj");
        }
    }
    public int GetHashCode(IEqualityComparer comp) {
        int num = default(int);
        int hash = 0;
        // With num always 0 the two shift terms are 0, leaving the constant plus the direction's
        // hash; a hash of 10 yields -1640531517.
        hash = -1640531527 + HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, directionValue) + (num << 6) + (num >> 2);
        return hash;
    }
    public override int GetHashCode() {
        return GetHashCode(GenericEqualityComparer);
    }
    public bool Equals(DisableDirectionCommand<T0> obj, IEqualityComparer comp) {
        DisableDirectionCommand<T0> _ = obj;
        // Only the directions are tested, using the caller's equality comparer.
        return HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is DisableDirectionCommand<T0> && (obj is DisableDirectionCommand<T0>)) {
            DisableDirectionCommand<T0> _ = (DisableDirectionCommand<T0>)obj;
            return Equals(_, comp);
        }
        else {
            return false;
        }
    }
    public bool Equals(DisableDirectionCommand<T0> obj) {
        DisableDirectionCommand<T0> _ = obj;
        // Equivalence-relation equality from FSharp.Core, so a NaN direction is equal to itself
        // here.
        return HashCompare.GenericEqualityERIntrinsic<T0>(directionValue, _.directionValue);
    }
    public override bool Equals(object obj) {
        // Non-matching types and null simply yield false.
        if (obj is DisableDirectionCommand<T0> && (obj is DisableDirectionCommand<T0>)) {
            DisableDirectionCommand<T0> _ = (DisableDirectionCommand<T0>)obj;
            return Equals(_);
        }
        else {
            return false;
        }
    }
}
