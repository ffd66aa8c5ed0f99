/*
 * Wraps one operator value in an immutable struct record whose text, equality, hashing and
 * ordering all go through the F# core library's generic helpers on that single field. The
 * overloads that take a comparer do the work, and the parameterless ones pass the library's
 * default comparers; the exception is Equals, which calls equivalence-relation equality directly.
 * With only one field, two commands compare exactly as their operators do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Assigns Operator to the open conversation.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AssignOperatorCommand<T0> : IEquatable<AssignOperatorCommand<T0>>, IStructuralEquatable, IComparable<AssignOperatorCommand<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 @operator;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AssignOperatorCommand<>))]
    public AssignOperatorCommand(T0 @operator)
    {
        this.@operator = @operator;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Operator
    {
        [DebuggerNonUserCode] get => @operator;
    }

    /// <summary>
    /// Text comes from the F# structured formatter with the "%+A" format, which builds a new format
    /// object on each call.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AssignOperatorCommand<T0>, string>, Unit, string, string, AssignOperatorCommand<T0>>("%+A")).Invoke(this);

    public int CompareTo(AssignOperatorCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws InvalidCastException when obj is another type, and NullReferenceException
    /// when it is null, because the target is a struct.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AssignOperatorCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AssignOperatorCommand<T0>)obj;
        // With one field, the result is simply how comp orders the two operators.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @operator, other.@operator);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Because num starts at 0, the shift term is 0 and the result is the fixed constant plus
        // the field's hash. For example, a field hash of 10 gives -1640531517; the additions wrap
        // on overflow instead of throwing.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @operator) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AssignOperatorCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @operator, obj.@operator);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AssignOperatorCommand<T0> other && Equals(other, comp);

    /// <summary>
    /// Equivalence-relation equality treats a floating NaN as equal to itself, so this can disagree
    /// with the comparer overload when that overload is given a different comparer.
    /// </summary>
    public bool Equals(AssignOperatorCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@operator, obj.@operator);

    /// <summary>
    /// A boxed value of another type, or null, gives false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is AssignOperatorCommand<T0> other && Equals(other);
}
