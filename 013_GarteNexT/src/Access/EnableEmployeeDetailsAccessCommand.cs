/*
 * An immutable command value asking for employee details access at a given Level. The Level is
 * stored in the field aog and read back through Employees. Equality, ordering and hashing depend
 * only on that Level, so two commands for the same Level are equal and interchangeable.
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
/// Gives employee details access, reaching as far as Employees.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnableEmployeeDetailsAccessCommand : IEquatable<EnableEmployeeDetailsAccessCommand>, IStructuralEquatable, IComparable<EnableEmployeeDetailsAccessCommand>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set only by the constructor from its employees argument. Every member below reads this
    /// field, and the public property exposes it as Employees.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level aog;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Employees
    {
        [DebuggerNonUserCode] get => aog;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnableEmployeeDetailsAccessCommand))]
    public EnableEmployeeDetailsAccessCommand(Level employees)
    {
        this.aog = employees;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnableEmployeeDetailsAccessCommand, string>, Unit, string, string, EnableEmployeeDetailsAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(EnableEmployeeDetailsAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// obj is unboxed, so null or an object of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EnableEmployeeDetailsAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnableEmployeeDetailsAccessCommand)obj;
        int num;
        // With one field, the command orders exactly as its Level does.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aog, other.aog);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // One step from 0 gives -1640531527 plus the Level's hash, since the shifted terms of 0
        // are 0.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aog) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Hands the caller's comparer through to the Level.
    /// </summary>
    public bool Equals(EnableEmployeeDetailsAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aog, obj.aog);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EnableEmployeeDetailsAccessCommand other && Equals(other, comp);

    /// <summary>
    /// Equality without a passed comparer, through F# generic equality in its equivalence-relation
    /// form.
    /// </summary>
    public bool Equals(EnableEmployeeDetailsAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aog, obj.aog);

    public override bool Equals(object obj) => obj is EnableEmployeeDetailsAccessCommand other && Equals(other);
}
