/*
 * Carries one direction of type T0 in an immutable struct and builds structural equality,
 * ordering, hashing and printing on that direction alone, delegating each to FSharp.Core generic
 * helpers. Since the direction is the only state, commands with the same direction are equal and
 * hash alike, and a sorted list of commands follows the directions' order. Any IComparer or
 * IEqualityComparer given to an overload is applied to the direction; otherwise the FSharp.Core
 * defaults decide.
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
public readonly struct EnableDirectionCommand<T0> : IEquatable<EnableDirectionCommand<T0>>, System.Collections.IStructuralEquatable, IComparable<EnableDirectionCommand<T0>>, IComparable, System.Collections.IStructuralComparable {
    internal readonly T0 directionValue;
    /// <summary>
    /// Preserves the struct's fields and properties when trimming, keeping them visible to
    /// reflective formatting such as %A.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnableDirectionCommand<>))]
    public EnableDirectionCommand(T0 direction) {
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
        // Produces text through F# "%+A", showing the record with its Direction field and value.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnableDirectionCommand<T0>, string>>(new PrintfFormat<FSharpFunc<EnableDirectionCommand<T0>, string>, Unit, string, string, EnableDirectionCommand<T0>>("%+A")).Invoke(this);
    }
    public int CompareTo(EnableDirectionCommand<T0> obj) {
        EnableDirectionCommand<T0> _ = obj;
        // Only the directions are compared, via the default generic comparer; there is no
        // secondary key.
        return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(GenericComparer, directionValue, _.directionValue);
    }
    public int CompareTo(object obj) {
        // Null or an unrelated boxed type raises ArgumentException instead of returning an order.
        return (this as IComparable<EnableDirectionCommand<T0>>).CompareTo(obj is EnableDirectionCommand<T0> ? (EnableDirectionCommand<T0>)obj : throw new ArgumentException("Argument_MustBeCorrectType", "obj"));
    }
    public int CompareTo(object obj, IComparer comp) {
        if (obj is EnableDirectionCommand<T0> && (obj is EnableDirectionCommand<T0>)) {
            EnableDirectionCommand<T0> _ = (EnableDirectionCommand<T0>)obj;
            // The comparer handed in by the caller orders the directions.
            return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
        }
        else {
            throw new ArgumentException("Argument_MustBeCorrectType", "obj");
        }
    }
    public int GetHashCode(IEqualityComparer comp) {
        int num = default(int);
        int hash = 0;
        // Because num is 0, the shift terms contribute nothing; the hash is the constant plus the
        // direction's hash, e.g. -1640531527 for a direction hashing to 0.
        hash = -1640531527 + HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, directionValue) + (num << 6) + (num >> 2);
        return hash;
    }
    public override int GetHashCode() {
        return GetHashCode(GenericEqualityComparer);
    }
    public bool Equals(EnableDirectionCommand<T0> obj, IEqualityComparer comp) {
        EnableDirectionCommand<T0> _ = obj;
        // Two commands match when the supplied comparer finds their directions equal.
        return HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is EnableDirectionCommand<T0> && (obj is EnableDirectionCommand<T0>)) {
            EnableDirectionCommand<T0> _ = (EnableDirectionCommand<T0>)obj;
            return Equals(_, comp);
        }
        else {
            return false;
        }
    }
    public bool Equals(EnableDirectionCommand<T0> obj) {
        EnableDirectionCommand<T0> _ = obj;
        // FSharp.Core equivalence-relation equality, where a NaN direction compares equal to
        // itself.
        return HashCompare.GenericEqualityERIntrinsic<T0>(directionValue, _.directionValue);
    }
    public override bool Equals(object obj) {
        // Returns false for null or any other type rather than throwing.
        if (obj is EnableDirectionCommand<T0> && (obj is EnableDirectionCommand<T0>)) {
            EnableDirectionCommand<T0> _ = (EnableDirectionCommand<T0>)obj;
            return Equals(_);
        }
        else {
            return false;
        }
    }
}
