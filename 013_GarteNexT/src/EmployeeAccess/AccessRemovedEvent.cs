/*
 * Records that an employee lost the shared access rights at a given moment, as an immutable value
 * with structural equality, ordering and hashing. It has the same shape and behaviour as the
 * matching added-access record. The constructor sets the employee and time once, and the
 * comparison, hash and equality members delegate each field to the F# generic primitives. Ordering
 * checks the employee first and uses the time only to break ties; hashing mixes the time in before
 * the employee.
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
/// Employee lost the shared access rights at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AccessRemovedEvent<TEmployee> : IEquatable<AccessRemovedEvent<TEmployee>>, IStructuralEquatable, IComparable<AccessRemovedEvent<TEmployee>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing field for Employee. It is hidden from the debugger, and comparison, hashing and
    /// equality read it directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TEmployee aot;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TEmployee Employee
    {
        [DebuggerNonUserCode] get => aot;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset aou;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => aou;
    }

    /// <summary>
    /// Tells the trimmer to keep the fields and properties, which the reflection-based %A
    /// formatting in ToString reads.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AccessRemovedEvent<>))]
    public AccessRemovedEvent(TEmployee employee, DateTimeOffset time)
    {
        this.aot = employee;
        this.aou = time;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AccessRemovedEvent<TEmployee>, string>, Unit, string, string, AccessRemovedEvent<TEmployee>>("%+A")).Invoke(this);

    /// <summary>
    /// Routes typed comparison through the IComparer overload with the F# generic comparer, so both
    /// paths give one order.
    /// </summary>
    public int CompareTo(AccessRemovedEvent<TEmployee> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The unboxing cast throws for null or a foreign type instead of returning a sign.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AccessRemovedEvent<TEmployee>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AccessRemovedEvent<TEmployee>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aot, other.aot);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aou, other.aou);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Starting from num = 0, this gives the constant plus the hash of aou. The next step then
        // folds in (num << 6) + (num >> 2); for instance, a running 4 adds 256 + 1 = 257. Swapping
        // the two steps would change every hash value.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aou) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aot) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Applies the caller's comparer to each field. The &amp;&amp; stops at the first differing
    /// field, so aou is compared only when the employees match.
    /// </summary>
    public bool Equals(AccessRemovedEvent<TEmployee> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aot, obj.aot)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aou, obj.aou);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AccessRemovedEvent<TEmployee> other && Equals(other, comp);

    /// <summary>
    /// ER generic equality is used here, matching what GetHashCode relies on for dictionary and set
    /// lookups.
    /// </summary>
    public bool Equals(AccessRemovedEvent<TEmployee> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aot, obj.aot)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aou, obj.aou);

    public override bool Equals(object obj) => obj is AccessRemovedEvent<TEmployee> other && Equals(other);
}
