/*
 * Describes a span of time between From and To as an immutable struct of two DateTimeOffset
 * values. Ranges order by start and then by end, are equal only when both ends match as instants,
 * and hash both ends together.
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
/// The span of time, From to To, whose items a right reaches.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct Range : IEquatable<Range>, IStructuralEquatable, IComparable<Range>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset from;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset From
    {
        [DebuggerNonUserCode] get => from;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset to;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset To
    {
        [DebuggerNonUserCode] get => to;
    }

    /// <summary>
    /// Both ends are stored as given, with no check here that From precedes To.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Range))]
    public Range(DateTimeOffset from, DateTimeOffset to)
    {
        this.from = from;
        this.to = to;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Range, string>, Unit, string, string, Range>("%+A")).Invoke(this);

    public int CompareTo(Range obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Range)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast unboxes obj; a null or a value of another type throws.
        var other = (Range)obj;
        int num;
        // Example: a range from 08:00 to 12:00 sorts before one from 09:00 to 10:00, because the
        // starts differ and the ends are never read; only equal starts fall through to the ends.
        // Both steps compare UTC instants, so a difference in offset alone does not separate two
        // ends.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, from, other.from);
        if (num != 0) return num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, to, other.to);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // To is mixed in before From; the second step adds num shifted left by 6 and right by 2,
        // so a range and a copy with its ends swapped usually hash differently.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, to) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, from) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits: when the starts differ, the ends are not checked.
    /// </summary>
    public bool Equals(Range obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, from, obj.from)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, to, obj.to);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Range other && Equals(other, comp);

    /// <summary>
    /// ER generic equality on both ends with no comparer, the path taken by the typed Equals and
    /// Equals(object).
    /// </summary>
    public bool Equals(Range obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(from, obj.from)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(to, obj.to);

    public override bool Equals(object obj) => obj is Range other && Equals(other);
}
