/*
 * Bundles the two inputs a command run reads from outside, a clock reading and a service value of
 * any type T, into one immutable value. Both fields are set only by the constructor and exposed
 * only through getters, so every step given the same environment sees the same time. Equality,
 * ordering and hashing go through F# generic functions field by field, with the time ahead of the
 * service.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// What a command run reads from outside: the time it runs at, taken in place of the system
/// clock, and the services of the program that runs it.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct CommandExecutionEnvironment<T> : IEquatable<CommandExecutionEnvironment<T>>, IStructuralEquatable, IComparable<CommandExecutionEnvironment<T>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset now;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T service;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTimeOffset Now
    {
        [DebuggerNonUserCode]
        get => now;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public T Service
    {
        [DebuggerNonUserCode]
        get => service;
    }

    /// <summary>
    /// Stores both arguments without any check, so a null service of a reference type is kept as
    /// given.
    /// </summary>
    public CommandExecutionEnvironment(DateTimeOffset now, T service)
    {
        this.now = now;
        this.service = service;
    }

    /// <summary>
    /// Builds a new F# print format on each call and prints the record with the "%+A" pattern, so
    /// the text follows F# structured printing rather than a custom layout.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<CommandExecutionEnvironment<T>, string>, Unit, string, string, CommandExecutionEnvironment<T>>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Boxes the argument to reach the comparer overload with F#'s generic comparer, so Now is
    /// compared first and Service only on a tie.
    /// </summary>
    public int CompareTo(CommandExecutionEnvironment<T> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes without a type test: a value of another type throws InvalidCastException and null
    /// throws NullReferenceException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((CommandExecutionEnvironment<T>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (CommandExecutionEnvironment<T>)obj;
        // Generic comparison of DateTimeOffset orders by instant, so 10:00 +02:00 and 08:00 +00:00
        // tie here and the service decides.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, now, other.now);
        if (result != 0)
        {
            return result;
        }
        // Service must be orderable by F# generic comparison, or this call throws for a T with no
        // ordering.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, service, other.service);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded last to first, each step mixing the running hash shifted both ways.
        int hash = 0;
        // From hash 0 the shift term is 0, so after this step hash is -1640531527 plus the
        // service's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, service) + ((hash << 6) + (hash >> 2)));
        // With the previous hash h this adds (h << 6) + (h >> 2), so swapping the two field hashes
        // gives a different result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, now) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so the default hash agrees with Equals(object,
    /// IEqualityComparer) under that comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Gives false for null or another type; the service is tested only when the times are equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is CommandExecutionEnvironment<T> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, now, other.now) &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, service, other.service);

    /// <summary>
    /// ER equality makes a NaN inside Service equal to itself, so the typed Equals stays reflexive;
    /// times count as equal when they name the same instant.
    /// </summary>
    public bool Equals(CommandExecutionEnvironment<T> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(now, obj.now) &&
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(service, obj.service);

    /// <summary>
    /// Sends boxed comparisons to the typed Equals, so object equality also uses ER semantics.
    /// </summary>
    public override bool Equals(object obj) => obj is CommandExecutionEnvironment<T> other && Equals(other);
}
