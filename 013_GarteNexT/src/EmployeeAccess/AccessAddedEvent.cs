/*
 * Records that an employee was granted the shared access rights at a given moment, as an immutable
 * value with structural equality, ordering and hashing. The constructor sets both fields once, and
 * the Employee and Time properties expose them. The comparison, hash and equality members read the
 * backing fields directly and hand each field to the F# generic primitives. Ordering looks at
 * Employee before Time, while hashing mixes Time in first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.EmployeeAccess;

/// <summary>
/// Employee was given the shared access rights at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AccessAddedEvent<TEmployee> : IEquatable<AccessAddedEvent<TEmployee>>, IStructuralEquatable, IComparable<AccessAddedEvent<TEmployee>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Employee. It is hidden from the debugger so only the property appears, and
    /// the members below read it directly instead of going through the property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TEmployee aor;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TEmployee Employee
    {
        [DebuggerNonUserCode] get => aor;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset aos;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => aos;
    }

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties when the app is trimmed, because
    /// the %A formatting in ToString reaches them through reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AccessAddedEvent<>))]
    public AccessAddedEvent(TEmployee employee, DateTimeOffset time)
    {
        this.aor = employee;
        this.aos = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AccessAddedEvent<TEmployee>, string>, Unit, string, string, AccessAddedEvent<TEmployee>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and passes the F# generic comparer, so the typed and untyped overloads
    /// produce the same order.
    /// </summary>
    public int CompareTo(AccessAddedEvent<TEmployee> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing to the struct throws InvalidCastException for another type and
    /// NullReferenceException for null; neither case is treated as a smallest value.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AccessAddedEvent<TEmployee>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AccessAddedEvent<TEmployee>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aor, other.aor);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aos, other.aos);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so this step yields the constant plus the hash of aos. Each later step
        // adds the running value shifted left by 6 and right by 2; for example, a running 8
        // contributes 512 + 2 = 514, which makes the result depend on field order. Int overflow
        // wraps unless the project turns on checked arithmetic.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aos) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aor) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AccessAddedEvent<TEmployee> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aor, obj.aor)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aos, obj.aos);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AccessAddedEvent<TEmployee> other && Equals(other, comp);

    /// <summary>
    /// Uses the ER form of generic equality, which treats equality as an equivalence relation. For
    /// floating-point content this means NaN equals NaN, keeping Equals consistent with
    /// GetHashCode.
    /// </summary>
    public bool Equals(AccessAddedEvent<TEmployee> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aor, obj.aor)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aos, obj.aos);

    public override bool Equals(object obj) => obj is AccessAddedEvent<TEmployee> other && Equals(other);
}
