/*
 * Wraps the random seeds of a command run in an immutable struct whose only field is set at
 * construction, so moving to new seeds means building a new value. Equality, ordering and hashing
 * all pass to the seeds through F# generic functions, so two states match exactly when their seeds
 * do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The state a command run threads through its steps: the seeds that NextGuid draws its Guids
/// from. Each draw returns the next seeds, so the same seeds always give the same Guid.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CommandExecutionState : IEquatable<CommandExecutionState>, IStructuralEquatable, IComparable<CommandExecutionState>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly CommandExecutionStateModule.RandomSeeds seeds;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CommandExecutionStateModule.RandomSeeds Seeds
    {
        [DebuggerNonUserCode]
        get => seeds;
    }

    public CommandExecutionState(CommandExecutionStateModule.RandomSeeds seeds)
    {
        this.seeds = seeds;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<CommandExecutionState, string>, Unit, string, string, CommandExecutionState>("%+A"))
            .Invoke(this);

    public int CompareTo(CommandExecutionState obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes without a type test, so null or a value of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CommandExecutionState)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CommandExecutionState)obj;
        // With one field, the order is whatever generic comparison of RandomSeeds gives.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, seeds, other.seeds);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // From hash 0 the shift term is 0, so the result is -1640531527 plus the seeds' hash,
        // wrapping on overflow.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, seeds) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is CommandExecutionState other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, seeds, other.seeds);

    /// <summary>
    /// Uses ER equality, under which NaN equals itself, so the typed Equals stays reflexive.
    /// </summary>
    public bool Equals(CommandExecutionState obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(seeds, obj.seeds);

    public override bool Equals(object obj) => obj is CommandExecutionState other && Equals(other);
}
