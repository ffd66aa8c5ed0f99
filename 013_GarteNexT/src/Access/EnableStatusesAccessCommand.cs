/*
 * Carries one Level, kept in aom and exposed as Statuses, in an immutable F# record struct. Every
 * comparison member reduces to F# generic comparison, hashing or equality of that one value. The
 * overloads without a comparer pass the default F# comparers, or ER equality in the case of
 * Equals, to the versions that take one. Nothing else is stored, so a tie on Statuses means the
 * two commands are equal.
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
/// Gives statuses access, reaching as far as Statuses.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnableStatusesAccessCommand : IEquatable<EnableStatusesAccessCommand>, IStructuralEquatable, IComparable<EnableStatusesAccessCommand>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Level aom;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Level Statuses
    {
        [DebuggerNonUserCode] get => aom;
    }

    /// <summary>
    /// Tells the trimmer to keep fields and properties whenever this constructor is kept, so %A in
    /// ToString can still find the record field by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnableStatusesAccessCommand))]
    public EnableStatusesAccessCommand(Level statuses)
    {
        this.aom = statuses;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnableStatusesAccessCommand, string>, Unit, string, string, EnableStatusesAccessCommand>("%+A")).Invoke(this);

    public int CompareTo(EnableStatusesAccessCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((EnableStatusesAccessCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnableStatusesAccessCommand)obj;
        int num;
        // The passed comparer orders the two Level values; when called from CompareTo(T), this is
        // F# structural ordering via GenericComparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, aom, other.aom);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Zero seed: -1640531527 + h + ((0 << 6) + (0 >> 2)) = -1640531527 + h, so h = 7 gives
        // -1640531520.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, aom) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnableStatusesAccessCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, aom, obj.aom);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EnableStatusesAccessCommand other && Equals(other, comp);

    public bool Equals(EnableStatusesAccessCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(aom, obj.aom);

    public override bool Equals(object obj) => obj is EnableStatusesAccessCommand other && Equals(other);
}
