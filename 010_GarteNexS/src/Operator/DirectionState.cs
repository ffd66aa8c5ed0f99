/*
 * Holds one enabled or disabled flag for a direction as an immutable value with structural
 * equality, ordering and hashing, so it can sit inside maps and larger records. Every comparison,
 * equality check and hash depends only on that flag, and the overloads that take an IComparer or
 * IEqualityComparer do not use the comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// A struct that stores the enable/disable state of a direction.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct DirectionState : IEquatable<DirectionState>,
    IStructuralEquatable,
    IComparable<DirectionState>,
    IComparable,
    IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool isEnabled;

    /// <summary>
    /// Whether the direction is enabled or not.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool IsEnabled
    {
        [DebuggerNonUserCode]
        get { return isEnabled; }
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(DirectionState))]
    public DirectionState(bool isEnabled)
    {
        this.isEnabled = isEnabled;
    }

    /// <summary>
    /// Returns a string that represents the current state.
    /// The string is formatted using the %+A format specifier.
    /// </summary>
    /// <returns>A string that represents the current state.</returns>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<DirectionState, string>, Unit, string, string, DirectionState>("%+A"))
        .Invoke(this);

    /// <summary>
    /// Maps the flags to 0 or 1 and subtracts, so disabled sorts before enabled: enabled against
    /// disabled gives 1 - 0 = 1, disabled against enabled gives -1, and equal flags give 0.
    /// </summary>
    public int CompareTo(DirectionState obj) =>
        (isEnabled ? 1 : 0) - (obj.isEnabled ? 1 : 0);

    /// <summary>
    /// Unboxes the argument, so null or a value of another type throws instead of returning an
    /// ordering.
    /// </summary>
    public int CompareTo(object obj) =>
        CompareTo((DirectionState)obj);

    public int CompareTo(object obj, IComparer comp) =>
        CompareTo((DirectionState)obj);

    /// <summary>
    /// The running hash starts at zero, so the shift terms add nothing. An enabled state hashes to
    /// the seed plus 1 and a disabled one to the seed itself. State uses the same mix step across
    /// its several fields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        const int seed = -1640531527;
        int hash = 0;
        hash = seed + ((isEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Goes through the comparer overload so both hash paths give the same value as Equals expects.
    /// </summary>
    public override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(DirectionState obj, IEqualityComparer comp) =>
        isEnabled == obj.isEnabled;

    /// <summary>
    /// Null or a value of another type gives false rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is DirectionState other && Equals(other, comp);

    public bool Equals(DirectionState obj) =>
        isEnabled == obj.isEnabled;

    public override bool Equals(object obj) =>
        obj is DirectionState other && Equals(other);
}
