/*
 * Carries the start of a session: the episode it is for and the moment it began. The reducer in
 * State reads only the episode from it and opens a fresh, empty session, whatever state came
 * before. The time is kept on the event but is not copied into the session.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// The operator's session for Episode started at Time.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct StartedEvent<T0> : IEquatable<StartedEvent<T0>>, IStructuralEquatable, IComparable<StartedEvent<T0>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Compared and hashed through F# generic operations, so sorting events throws if T0 values
    /// support no comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T0 episode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset time;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StartedEvent<>))]
    public StartedEvent(T0 episode, DateTimeOffset time)
    {
        this.episode = episode;
        this.time = time;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public T0 Episode
    {
        [DebuggerNonUserCode] get => episode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset Time
    {
        [DebuggerNonUserCode] get => time;
    }

    /// <summary>
    /// Prints both fields through F#'s %+A format.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StartedEvent<T0>, string>, Unit, string, string, StartedEvent<T0>>("%+A")).Invoke(this);

    public int CompareTo(StartedEvent<T0> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((StartedEvent<T0>)obj);

    /// <summary>
    /// Field by field in declaration order; a later field counts only when the earlier ones tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws for a null argument or one of another type. Two starts of the same
        // episode are ordered by time, earliest first.
        var other = (StartedEvent<T0>)obj;
        int c0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, episode, other.episode);
        if (c0 != 0) return c0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time, other.time);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Time is hashed first and episode second, the reverse of comparison order. Equality
        // covers the same two fields, so equal events hash alike.
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, episode) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(StartedEvent<T0> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time, obj.time);

    public bool Equals(object obj, IEqualityComparer comp) => obj is StartedEvent<T0> other && Equals(other, comp);

    /// <summary>
    /// Time equality goes by UTC instant, so the same start recorded under different offsets counts
    /// as one event.
    /// </summary>
    public bool Equals(StartedEvent<T0> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(episode, obj.episode)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time, obj.time);

    public override bool Equals(object obj) => obj is StartedEvent<T0> other && Equals(other);
}
