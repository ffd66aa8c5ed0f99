/*
 * A command value that pairs a conversation direction with the operator to assign when the
 * conversation opens; it is generic in the operator type. Both fields are set only by the
 * constructor and are read through properties. Equality, hashing and ordering use both fields
 * through FSharp.Core's structural helpers, and comparison looks at direction before operator.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Opens a closed conversation in Direction and assigns Operator to it at once.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct OpenAndAssignCommand<T0> : IEquatable<OpenAndAssignCommand<T0>>, IStructuralEquatable, IComparable<OpenAndAssignCommand<T0>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Shared.Direction direction;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 @operator;

    /// <summary>
    /// No checks are made. For a reference-typed T0, a null operator is stored as given.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OpenAndAssignCommand<>))]
    public OpenAndAssignCommand(global::GarteNex.Shared.Direction direction, T0 @operator)
    {
        this.direction = direction;
        this.@operator = @operator;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Shared.Direction Direction
    {
        [DebuggerNonUserCode] get => direction;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T0 Operator
    {
        [DebuggerNonUserCode] get => @operator;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OpenAndAssignCommand<T0>, string>, Unit, string, string, OpenAndAssignCommand<T0>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes this value and uses FSharp.Core's generic comparer, so the ordering of T0 values
    /// follows structural comparison.
    /// </summary>
    public int CompareTo(OpenAndAssignCommand<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing a null argument throws NullReferenceException, and an argument of another type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OpenAndAssignCommand<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (OpenAndAssignCommand<T0>)obj;
        // When the directions differ, their sign is returned and the operators are never compared.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, direction, other.direction);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @operator, other.@operator);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Operator is mixed in before direction, the reverse of the comparison order. Each step
        // adds the field's hash plus num shifted left 6 and right 2 to the constant. Starting from
        // num = 0, the first step gives the constant plus hash(operator), with int wraparound.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @operator) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, direction) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the passed comparer for both fields and stops at the first mismatch.
    /// </summary>
    public bool Equals(OpenAndAssignCommand<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, direction, obj.direction)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @operator, obj.@operator);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OpenAndAssignCommand<T0> other && Equals(other, comp);

    /// <summary>
    /// Uses FSharp.Core's ER equality, in which a NaN held in T0 equals itself.
    /// </summary>
    public bool Equals(OpenAndAssignCommand<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(direction, obj.direction)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@operator, obj.@operator);

    /// <summary>
    /// An argument that is null or of another type gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is OpenAndAssignCommand<T0> other && Equals(other);
}
