/*
 * Holds an orientation as three immutable F# collections: a map from each direction to its
 * DirectionState, a set of centres and a set of groups. Equality, ordering and hashing are
 * structural over these three fields. They hand each field to the F# generic comparison, equality
 * and hashing helpers, so the element types' own comparisons decide the results. Ordering is
 * lexicographic in the field order directions, centres, groups, while the hash folds them in the
 * reverse order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// A struct that stores the state of the orientation of a structure
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State<Direction, Centre, Group> : IEquatable<State<Direction, Centre, Group>>,
    IStructuralEquatable,
    IComparable<State<Direction, Centre, Group>>,
    IComparable,
    IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<Direction, DirectionState> directions;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpSet<Centre> centres;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpSet<Group> groups;

    /// <summary>
    /// The directions are stored in a map from a direction to their state.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpMap<Direction, DirectionState> Directions
    {
        [DebuggerNonUserCode]
        get { return directions; }
    }

    /// <summary>
    /// The centres are stored in a set.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpSet<Centre> Centres
    {
        [DebuggerNonUserCode]
        get { return centres; }
    }

    /// <summary>
    /// The groups are stored in a set.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpSet<Group> Groups
    {
        [DebuggerNonUserCode]
        get { return groups; }
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(State<,,>))]
    public State(FSharpMap<Direction, DirectionState> directions, FSharpSet<Centre> centres, FSharpSet<Group> groups)
    {
        // Arguments are stored as given, with no null or consistency checks.
        this.directions = directions;
        this.centres = centres;
        this.groups = groups;
    }

    /// <summary>
    /// Returns a string that represents the current state.
    /// The string is formatted using the %+A format specifier.
    /// </summary>
    /// <returns>A string that represents the current state.</returns>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<State<Direction, Centre, Group>, string>, Unit, string, string, State<Direction, Centre, Group>>("%+A"))
        .Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, which orders the map and sets by their contents.
    /// </summary>
    public int CompareTo(State<Direction, Centre, Group> obj) =>
        CompareWith(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) =>
        CompareTo((State<Direction, Centre, Group>)obj);

    /// <summary>
    /// Unlike DirectionState, this overload passes the caller's comparer down to every field
    /// comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        CompareWith((State<Direction, Centre, Group>)obj, comp);

    /// <summary>
    /// The first field that differs decides the result. For example, two states with equal
    /// direction maps but different centre sets are ordered by their centre sets. Groups are
    /// examined only when both earlier fields tie.
    /// </summary>
    private int CompareWith(State<Direction, Centre, Group> other, IComparer comp)
    {
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, directions, other.directions);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, centres, other.centres);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, groups, other.groups);
    }

    /// <summary>
    /// Folds each field hash into a running value as seed + fieldHash + (hash &lt;&lt; 6) + (hash
    /// &gt;&gt; 2), starting from zero, so the first step reduces to seed + hash(groups). Groups,
    /// then centres, then directions are folded in, the reverse of the comparison order. The
    /// comparer is passed on to each field's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        const int seed = -1640531527;
        int hash = 0;
        hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, groups) + ((hash << 6) + (hash >> 2)));
        hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, centres) + ((hash << 6) + (hash >> 2)));
        hash = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, directions) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses the generic equality comparer so the default hash agrees with Equals.
    /// </summary>
    public override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks directions, centres, then groups, and stops at the first unequal field.
    /// </summary>
    public bool Equals(State<Direction, Centre, Group> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, directions, obj.directions)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, centres, obj.centres)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, groups, obj.groups);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is State<Direction, Centre, Group> other && Equals(other, comp);

    /// <summary>
    /// Uses the library's equivalence-relation equality instead of a caller-supplied comparer,
    /// again stopping at the first field that differs.
    /// </summary>
    public bool Equals(State<Direction, Centre, Group> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(directions, obj.directions)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(centres, obj.centres)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(groups, obj.groups);

    /// <summary>
    /// Null or a value of another type gives false rather than throwing.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is State<Direction, Centre, Group> other && Equals(other);
}
