/*
 * An immutable event value recording that employee details access was set to a Level at a time;
 * the constructor stores both as given. Equality needs both fields to match, and ordering compares
 * the Level before the time. The hash mixes the time first and the Level second, so changing the
 * field set means changing all three together.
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
/// Employee details access was set to Employees at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EmployeeDetailsAccessUpdatedEvent : IEquatable<EmployeeDetailsAccessUpdatedEvent>, IStructuralEquatable, IComparable<EmployeeDetailsAccessUpdatedEvent>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level employees;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Employees
    {
        [DebuggerNonUserCode] get => employees;
    }

    /// <summary>
    /// Compared by instant, not by offset, as DateTimeOffset does, so the same moment written with
    /// two offsets counts as one time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmployeeDetailsAccessUpdatedEvent))]
    public EmployeeDetailsAccessUpdatedEvent(Level employees, DateTimeOffset time)
    {
        this.employees = employees;
        this.time = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EmployeeDetailsAccessUpdatedEvent, string>, Unit, string, string, EmployeeDetailsAccessUpdatedEvent>("%+A")).Invoke(this);

    public int CompareTo(EmployeeDetailsAccessUpdatedEvent obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// obj is unboxed, so null or another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EmployeeDetailsAccessUpdatedEvent)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EmployeeDetailsAccessUpdatedEvent)obj;
        int num;
        // The Level decides first, so a sorted list of these events groups them by Level and is in
        // time order only within each Level. For example, an event at 09:00 with a greater Level
        // sorts after one at 10:00 with a lesser Level.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, employees, other.employees);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // From 0, num becomes -1640531527 plus the time's hash. Then the Level's hash is added to
        // the constant and to num shifted left 6 plus num shifted right 2.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, employees) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EmployeeDetailsAccessUpdatedEvent obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, employees, obj.employees)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EmployeeDetailsAccessUpdatedEvent other && Equals(other, comp);

    /// <summary>
    /// Equality without a passed comparer, through F# generic equality in its equivalence-relation
    /// form, stopping at the first unequal field.
    /// </summary>
    public bool Equals(EmployeeDetailsAccessUpdatedEvent obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(employees, obj.employees)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is EmployeeDetailsAccessUpdatedEvent other && Equals(other);
}
