/*
 * Wraps a single centre value of type T0 in an immutable struct whose equality, ordering, hashing
 * and printed form all come from FSharp.Core generic helpers applied to that one value. Two
 * commands therefore compare, match and hash exactly as their centres do, so the struct can act as
 * a key in sets, maps or dictionaries. The overloads that take an IEqualityComparer or IComparer
 * hand it straight to the field comparison; the others use the FSharp.Core default comparers.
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
public readonly struct AddCentreCommand<T0> : IEquatable<AddCentreCommand<T0>>, System.Collections.IStructuralEquatable, IComparable<AddCentreCommand<T0>>, IComparable, System.Collections.IStructuralComparable {
    internal readonly T0 centreValue;
    /// <summary>
    /// The attribute tells the trimmer to keep this type's fields and properties, which
    /// reflection-based %A printing reads.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AddCentreCommand<>))]
    public AddCentreCommand(T0 centre) {
        centreValue = centre;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Centre {
        [DebuggerNonUserCode()]
        get {
            return centreValue;
        }
    }
    public override string ToString() {
        // "%+A" prints the record layout, showing the field name next to the centre value.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AddCentreCommand<T0>, string>>(new PrintfFormat<FSharpFunc<AddCentreCommand<T0>, string>, Unit, string, string, AddCentreCommand<T0>>("%+A")).Invoke(this);
    }
    public int CompareTo(AddCentreCommand<T0> obj) {
        AddCentreCommand<T0> _ = obj;
        // Orders by the centre alone through the default generic comparer, so the sign of the
        // result is whatever T0's ordering gives.
        return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(GenericComparer, centreValue, _.centreValue);
    }
    public int CompareTo(object obj) {
        // A null or a boxed value of another type throws ArgumentException rather than producing
        // an order.
        return (this as IComparable<AddCentreCommand<T0>>).CompareTo(obj is AddCentreCommand<T0> ? (AddCentreCommand<T0>)obj : throw new ArgumentException("Argument_MustBeCorrectType", "obj"));
    }
    public int CompareTo(object obj, IComparer comp) {
        if (obj is AddCentreCommand<T0> && (obj is AddCentreCommand<T0>)) {
            AddCentreCommand<T0> _ = (AddCentreCommand<T0>)obj;
            // The caller's comparer decides the order of the two centres.
            return HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, centreValue, _.centreValue);
        }
        else {
            throw new ArgumentException("Argument_MustBeCorrectType", "obj");
        }
    }
    public int GetHashCode(IEqualityComparer comp) {
        int num = default(int);
        int hash = 0;
        // num is zero, so both shift terms add nothing and the result is the fixed constant plus
        // the centre's hash; a centre hashing to 0 yields -1640531527.
        hash = -1640531527 + HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, centreValue) + (num << 6) + (num >> 2);
        return hash;
    }
    public override int GetHashCode() {
        return GetHashCode(GenericEqualityComparer);
    }
    public bool Equals(AddCentreCommand<T0> obj, IEqualityComparer comp) {
        AddCentreCommand<T0> _ = obj;
        return HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, centreValue, _.centreValue);
    }
    public bool Equals(object obj, IEqualityComparer comp) {
        if (obj is AddCentreCommand<T0> && (obj is AddCentreCommand<T0>)) {
            AddCentreCommand<T0> _ = (AddCentreCommand<T0>)obj;
            return Equals(_, comp);
        }
        else {
            return false;
        }
    }
    public bool Equals(AddCentreCommand<T0> obj) {
        AddCentreCommand<T0> _ = obj;
        // FSharp.Core equivalence-relation equality, under which a NaN centre counts as equal to
        // itself.
        return HashCompare.GenericEqualityERIntrinsic<T0>(centreValue, _.centreValue);
    }
    public override bool Equals(object obj) {
        // A null or any other type returns false instead of throwing.
        if (obj is AddCentreCommand<T0> && (obj is AddCentreCommand<T0>)) {
            AddCentreCommand<T0> _ = (AddCentreCommand<T0>)obj;
            return Equals(_);
        }
        else {
            return false;
        }
    }
}
