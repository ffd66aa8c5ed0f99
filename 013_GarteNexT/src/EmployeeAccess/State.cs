/*
 * Bundles a set of employees with the single access state they share, as an immutable record
 * value. The constructor stores both parts unchanged. Structural members compare, hash and test
 * equality on Employees and then Access. Because Employees is an F# set, duplicate employees
 * collapse, and set contents rather than insertion order determine equality.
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
/// The employees that share one set of access rights, and those rights; the module State folds
/// events into it.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State<Employee> : IEquatable<State<Employee>>, IStructuralEquatable, IComparable<State<Employee>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Employees. It is read directly by comparison, hashing and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Microsoft.FSharp.Collections.FSharpSet<Employee> aop;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Collections.FSharpSet<Employee> Employees
    {
        [DebuggerNonUserCode] get => aop;
    }

    /// <summary>
    /// Backing field for Access, the state shared by every employee in the set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GarteNex.T.Access.State aoq;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public GarteNex.T.Access.State Access
    {
        [DebuggerNonUserCode] get => aoq;
    }

    /// <summary>
    /// Preserves the fields and properties for reflection when trimming, which the %A output in
    /// ToString needs.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<>))]
    public State(Microsoft.FSharp.Collections.FSharpSet<Employee> employees, GarteNex.T.Access.State access)
    {
        this.aop = employees;
        this.aoq = access;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<Employee>, string>, Unit, string, string, State<Employee>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and compares with the F# generic comparer, keeping the typed and untyped orders
    /// identical.
    /// </summary>
    public int CompareTo(State<Employee> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An unboxing cast, so null or another type throws rather than comparing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<Employee>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State<Employee>)obj;
        int num;
        // The employee sets decide first. The Access field is consulted only when both sets
        // compare equal.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aop, other.aop);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aoq, other.aoq);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // From num = 0 this yields the constant plus the hash of aoq. The set's hash then joins
        // with (num << 6) + (num >> 2) of that running value, so for example a running 12 adds 768
        // + 3 = 771.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aoq) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aop) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Comparer-based equality. It stops at the employee sets if they differ and checks Access only
    /// when they match.
    /// </summary>
    public bool Equals(State<Employee> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aop, obj.aop)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aoq, obj.aoq);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State<Employee> other && Equals(other, comp);

    /// <summary>
    /// ER form of equality, consistent with the parameterless GetHashCode.
    /// </summary>
    public bool Equals(State<Employee> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aop, obj.aop)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aoq, obj.aoq);

    public override bool Equals(object obj) => obj is State<Employee> other && Equals(other);
}
