/*
 * Holds a set of operators as an immutable struct record, with text, equality, hashing and
 * ordering all delegated to the F# core library's generic helpers on that one field. The F# set
 * compares and hashes by its elements, so two status values built from the same operators are
 * equal whatever order they were added in. The parameterless overloads pass the library's default
 * comparers, except Equals, which uses equivalence-relation equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Payload of the Assigned case: the operators on the conversation, never empty.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AssignedSessionOperatorsStatus<T0> : IEquatable<AssignedSessionOperatorsStatus<T0>>, IStructuralEquatable, IComparable<AssignedSessionOperatorsStatus<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpSet<T0> operators;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AssignedSessionOperatorsStatus<>))]
    public AssignedSessionOperatorsStatus(FSharpSet<T0> operators)
    {
        this.operators = operators;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpSet<T0> Operators
    {
        [DebuggerNonUserCode] get => operators;
    }

    /// <summary>
    /// Prints through the F# "%+A" structured format, which lists the set's elements.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AssignedSessionOperatorsStatus<T0>, string>, Unit, string, string, AssignedSessionOperatorsStatus<T0>>("%+A")).Invoke(this);

    public int CompareTo(AssignedSessionOperatorsStatus<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An object of another type makes the unboxing cast throw InvalidCastException, and null makes
    /// it throw NullReferenceException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AssignedSessionOperatorsStatus<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AssignedSessionOperatorsStatus<T0>)obj;
        // Delegates to the set's own ordering, so the outcome depends only on the elements the two
        // sets hold.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, operators, other.operators);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so the shift term adds nothing and the result is the constant plus the
        // set's hash. For example, a set hash of 10 gives -1640531517, and any overflow wraps.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, operators) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AssignedSessionOperatorsStatus<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, operators, obj.operators);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AssignedSessionOperatorsStatus<T0> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality compares the sets element by element; this is the equality
    /// that dictionaries and hash sets use through IEquatable.
    /// </summary>
    public bool Equals(AssignedSessionOperatorsStatus<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(operators, obj.operators);

    /// <summary>
    /// Returns false, without throwing, for null or for any other type.
    /// </summary>
    public override bool Equals(object obj) => obj is AssignedSessionOperatorsStatus<T0> other && Equals(other);
}
