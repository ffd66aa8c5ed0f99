/*
 * Holds a single Level, the right over statuses, as a readonly F# record struct. Being a value
 * type, it is never null and is copied on assignment. Comparison, hashing and equality all read
 * only the statuses field through F# generic operations.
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
/// The right over statuses.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct StatusesAccess : IEquatable<StatusesAccess>, IStructuralEquatable, IComparable<StatusesAccess>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only field, so two values are equal exactly when their Level values are.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level statuses;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Statuses
    {
        [DebuggerNonUserCode] get => statuses;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StatusesAccess))]
    public StatusesAccess(Level statuses)
    {
        this.statuses = statuses;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StatusesAccess, string>, Unit, string, string, StatusesAccess>("%+A")).Invoke(this);

    public int CompareTo(StatusesAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes the argument: null throws NullReferenceException, and a boxed object of any other
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((StatusesAccess)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (StatusesAccess)obj;
        int num;
        // No null check is needed because a struct cannot be null; the order is that of the two
        // Level values under comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, statuses, other.statuses);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num at 0 the shift terms vanish, leaving -1640531527 plus the Level's hash; a Level
        // hash of 10 gives -1640531517.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, statuses) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StatusesAccess obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, statuses, obj.statuses);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StatusesAccess other && Equals(other, comp);

    public bool Equals(StatusesAccess obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(statuses, obj.statuses);

    /// <summary>
    /// An obj that is null or not a StatusesAccess fails the pattern and gives false without
    /// reaching the field comparison.
    /// </summary>
    public override bool Equals(object obj) => obj is StatusesAccess other && Equals(other);
}
