/*
 * Holds one direction value of type T0 in a read-only struct and defines equality, ordering,
 * hashing and text output purely in terms of that value, using FSharp.Core generic helpers.
 * Because no other state exists, two instances with equal directions are interchangeable, and
 * sorting a collection of them orders it by direction. Methods given an IComparer or
 * IEqualityComparer apply it to the direction; the rest rely on the FSharp.Core defaults.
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
public readonly struct AddDirectionCommand<T0> : IEquatable<AddDirectionCommand<T0>>, System.Collections.IStructuralEquatable, IComparable<AddDirectionCommand<T0>>, IComparable, System.Collections.IStructuralComparable {
    internal readonly T0 directionValue;
    /// <summary>
    /// Keeps public and non-public fields and properties of the type alive under trimming, so
    /// reflective %A formatting still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AddDirectionCommand<>))]
    public AddDirectionCommand(T0 direction) {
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
        // Renders through F# "%+A" structured formatting, which names the Direction field with its
        // value.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AddDirectionCommand<T0>, string>>(new PrintfFormat<FSharpFunc<AddDirectionCommand<T0>, string>, Unit, string, string, AddDirectionCommand<T0>>("%+A")).Invoke(this);
    }
    public int CompareTo(AddDirectionCommand<T0> obj) {
        AddDirectionCommand<T0> _ = obj;
        // The default generic comparer on the two directions gives the result; no other data
        // breaks ties.
        return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(GenericComparer, directionValue, _.directionValue);
    }
    public int CompareTo(object obj) {
        // Passing null or a different type ends in ArgumentException, not in a sort position.
        return (this as IComparable<AddDirectionCommand<T0>>).CompareTo(obj is AddDirectionCommand<T0> ? (AddDirectionCommand<T0>)obj : throw new ArgumentException("Argument_MustBeCorrectType", "obj"));
    }
    public int CompareTo(object obj, IComparer comp) {
        if (obj is AddDirectionCommand<T0> && (obj is AddDirectionCommand<T0>)) {
            AddDirectionCommand<T0> _ = (AddDirectionCommand<T0>)obj;
            // Here the supplied comparer, not the default, orders the directions.
            return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
        }
        else {
            throw new ArgumentException("Argument_MustBeCorrectType", "obj");
        }
    }
    public int GetHashCode(IEqualityComparer comp) {
        int num = default(int);
        int hash = 0;
        // Since num stays 0, the shifted terms vanish and the hash is the constant plus the
        // direction's hash; a direction hashing to 5 gives -1640531522.
        hash = -1640531527 + HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, directionValue) + (num << 6) + (num >> 2);
        return hash;
    }
    public override int GetHashCode() {
        return GetHashCode(GenericEqualityComparer);
    }
    public bool Equals(AddDirectionCommand<T0> obj, IEqualityComparer comp) {
        AddDirectionCommand<T0> _ = obj;
        // Equality rests on the supplied comparer applied to the directions.
        return HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, directionValue, _.directionValue);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is AddDirectionCommand<T0> && (obj is AddDirectionCommand<T0>)) {
            AddDirectionCommand<T0> _ = (AddDirectionCommand<T0>)obj;
            return Equals(_, comp);
        }
        else {
            return false;
        }
    }
    public bool Equals(AddDirectionCommand<T0> obj) {
        AddDirectionCommand<T0> _ = obj;
        // Uses FSharp.Core equivalence-relation equality, which treats a NaN direction as equal to
        // itself.
        return HashCompare.GenericEqualityERIntrinsic<T0>(directionValue, _.directionValue);
    }
    public override bool Equals(object obj) {
        // Boxed values of any other type, and null, compare unequal without an exception.
        if (obj is AddDirectionCommand<T0> && (obj is AddDirectionCommand<T0>)) {
            AddDirectionCommand<T0> _ = (AddDirectionCommand<T0>)obj;
            return Equals(_);
        }
        else {
            return false;
        }
    }
}
