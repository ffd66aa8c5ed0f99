/*
 * An immutable value holding one Level, set once by the constructor, that gives the reach of the
 * right to see employees' details. Equality, ordering and hashing are all decided by that Level
 * alone through F# generic equality, comparison and hashing. Two values with equal Levels are
 * therefore interchangeable.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// The right to see employees' details.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EmployeeDetailsAccess : IEquatable<EmployeeDetailsAccess>, IStructuralEquatable, IComparable<EmployeeDetailsAccess>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level employees;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Employees
    {
        [DebuggerNonUserCode] get => employees;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmployeeDetailsAccess))]
    public EmployeeDetailsAccess(Level employees)
    {
        this.employees = employees;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EmployeeDetailsAccess, string>, Unit, string, string, EmployeeDetailsAccess>("%+A")).Invoke(this);

    public int CompareTo(EmployeeDetailsAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// obj is unboxed, so null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EmployeeDetailsAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EmployeeDetailsAccess)obj;
        int num;
        // With one field the result is just the Level comparison, so this struct sorts exactly as
        // its Level does.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, employees, other.employees);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // From 0, the single step gives -1640531527 plus the Level's hash, since the shifted terms
        // of 0 add nothing.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, employees) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Passes the caller's comparer through to the Level.
    /// </summary>
    public bool Equals(EmployeeDetailsAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, employees, obj.employees);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EmployeeDetailsAccess other && Equals(other, comp);

    /// <summary>
    /// Equality without a passed comparer, using F# generic equality in its equivalence-relation
    /// form.
    /// </summary>
    public bool Equals(EmployeeDetailsAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(employees, obj.employees);

    public override bool Equals(object obj) => obj is EmployeeDetailsAccess other && Equals(other);
}
