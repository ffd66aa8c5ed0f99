/*
 * Holds an immutable pair of an operator and an optional direction, with structural equality,
 * hashing and ordering over both fields. Equality and comparison look at Operator first and
 * SpecifiedDirection second. The hash mixes in SpecifiedDirection first and then Operator, and the
 * shifted previous value is added at each step, so the result depends on that order. Every
 * comparison and equality overload funnels into the field-by-field checks below, using either a
 * passed comparer or F#'s generic defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Takes Operator off the open conversation. When no operator is left, the conversation waits for
/// one, in SpecifiedDirection when given.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct RevokeOperatorCommand<Direction, T1> : IEquatable<RevokeOperatorCommand<Direction, T1>>, IStructuralEquatable, IComparable<RevokeOperatorCommand<Direction, T1>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Stored exactly as given: the constructor makes no check, so any value, including a null
    /// reference, is kept and later compared and hashed as it is.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T1 @operator;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Direction> specifiedDirection;

    /// <summary>
    /// Keeps the fields and properties of every instantiation from being trimmed, because the %A
    /// printing used by ToString reads them through reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RevokeOperatorCommand<,>))]
    public RevokeOperatorCommand(T1 @operator, FSharpValueOption<Direction> specifiedDirection)
    {
        this.@operator = @operator;
        this.specifiedDirection = specifiedDirection;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T1 Operator
    {
        [DebuggerNonUserCode] get => @operator;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<Direction> SpecifiedDirection
    {
        [DebuggerNonUserCode] get => specifiedDirection;
    }

    /// <summary>
    /// Prints through F# structured formatting; %+A shows the record's field names along with their
    /// values.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RevokeOperatorCommand<Direction, T1>, string>, Unit, string, string, RevokeOperatorCommand<Direction, T1>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and hands it to the structural overload with F#'s generic comparer, so
    /// both typed and untyped ordering give the same answer.
    /// </summary>
    public int CompareTo(RevokeOperatorCommand<Direction, T1> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast means null throws NullReferenceException and any other type throws
    /// InvalidCastException, rather than returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RevokeOperatorCommand<Direction, T1>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RevokeOperatorCommand<Direction, T1>)obj;
        // Example: when the two operators already differ, their order is returned at once and the
        // directions are never looked at.
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @operator, other.@operator);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, specifiedDirection, other.specifiedDirection);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so after this step it is the constant plus the direction's hash; the
        // shifts only start to matter on the next step.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, specifiedDirection) + ((num << 6) + (num >> 2)));
        // The previous value is shifted left by 6 and right by 2 before being added, so swapping
        // this step with the one above would give a different hash for the same fields.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @operator) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both fields go through the passed comparer, and &amp;&amp; stops at the first field that
    /// differs.
    /// </summary>
    public bool Equals(RevokeOperatorCommand<Direction, T1> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @operator, obj.@operator)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, specifiedDirection, obj.specifiedDirection);

    public bool Equals(object obj, IEqualityComparer comp) => obj is RevokeOperatorCommand<Direction, T1> other && Equals(other, comp);

    /// <summary>
    /// Uses F#'s equivalence-relation equality instead of a passed comparer; it has to agree with
    /// GetHashCode() for the struct to work as a dictionary or set key.
    /// </summary>
    public bool Equals(RevokeOperatorCommand<Direction, T1> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@operator, obj.@operator)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(specifiedDirection, obj.specifiedDirection);

    public override bool Equals(object obj) => obj is RevokeOperatorCommand<Direction, T1> other && Equals(other);
}
