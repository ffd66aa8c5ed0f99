/*
 * Keeps a single direction of type T0 in a read-only struct whose equality, ordering, hashing and
 * string form depend on nothing but that direction, each computed by an FSharp.Core generic
 * helper. Commands sharing a direction are therefore equal with equal default hashes, which keeps
 * them consistent as keys in hashed or sorted collections. Overloads with a comparer parameter
 * apply that comparer to the direction; the others fall back to the FSharp.Core defaults.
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
public readonly struct RemoveDirectionCommand<T0> : IEquatable<RemoveDirectionCommand<T0>>, System.Collections.IStructuralEquatable, IComparable<RemoveDirectionCommand<T0>>, IComparable, System.Collections.IStructuralComparable {
    internal readonly T0 directionValue;
    /// <summary>
    /// Prevents trimming from dropping the type's fields and properties, which reflective %A
    /// printing depends on.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RemoveDirectionCommand<>))]
    public RemoveDirectionCommand(T0 direction) {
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
        // Uses F# "%+A" structured formatting, so the output lists the Direction field by name
        // with its value.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RemoveDirectionCommand<T0>, string>>(new PrintfFormat<FSharpFunc<RemoveDirectionCommand<T0>, string>, Unit, string, string, RemoveDirectionCommand<T0>>("%+A")).Invoke(this);
    }
    public int CompareTo(RemoveDirectionCommand<T0> obj) {
        RemoveDirectionCommand<T0> _ = obj;
        // Compares directions with the default generic comparer and returns that result unchanged.
        return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(GenericComparer, directionValue, _.directionValue);
    }
    public int CompareTo(object obj) {
        // An argument that is null or of a different type causes ArgumentException rather than an
        // order.
        return (this as IComparable<RemoveDirectionCommand<T0>>).CompareTo(obj is RemoveDirectionCommand<T0> ? (RemoveDirectionCommand<T0>)obj : throw new ArgumentException("Argument_MustBeCorrectType", "obj"));
    }
    public int CompareTo(object obj, IComparer comp) {
        if (obj is RemoveDirectionCommand<T0> && (obj is RemoveDirectionCommand<T0>)) {
            RemoveDirectionCommand<T0> _ = (RemoveDirectionCommand<T0>)obj;
            // Uses the caller's comparer for the single direction comparison.
            return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
        }
        else {
            throw new ArgumentException("Argument_MustBeCorrectType", "obj");
        }
    }
    public int GetHashCode(IEqualityComparer comp) {
        int num = default(int);
        int hash = 0;
        // num is zero throughout, so the shifted terms drop out and only the constant plus the
        // direction's hash remains; a hash of -1 gives -1640531528.
        hash = -1640531527 + HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, directionValue) + (num << 6) + (num >> 2);
        return hash;
    }
    public override int GetHashCode() {
        return GetHashCode(GenericEqualityComparer);
    }
    public bool Equals(RemoveDirectionCommand<T0> obj, IEqualityComparer comp) {
        RemoveDirectionCommand<T0> _ = obj;
        // Equality is decided by the given comparer over the two directions.
        return HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is RemoveDirectionCommand<T0> && (obj is RemoveDirectionCommand<T0>)) {
            RemoveDirectionCommand<T0> _ = (RemoveDirectionCommand<T0>)obj;
            return Equals(_, comp);
        }
        else {
            return false;
        }
    }
    public bool Equals(RemoveDirectionCommand<T0> obj) {
        RemoveDirectionCommand<T0> _ = obj;
        // Uses FSharp.Core equivalence-relation equality, making a NaN direction equal to itself.
        return HashCompare.GenericEqualityERIntrinsic<T0>(directionValue, _.directionValue);
    }
    public override bool Equals(object obj) {
        // Null or a value of another type yields false, never an exception.
        if (obj is RemoveDirectionCommand<T0> && (obj is RemoveDirectionCommand<T0>)) {
            RemoveDirectionCommand<T0> _ = (RemoveDirectionCommand<T0>)obj;
            return Equals(_);
        }
        else {
            return false;
        }
    }
}
