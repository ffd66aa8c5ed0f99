/*
 * A sealed record pairing an event with the state it produced, with structural equality, ordering
 * and hashing over both fields. Comparison and equality look at the event before the state. Every
 * public comparison routes into one private overload that handles null.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// One event together with the state it led to.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EventTransition<TState, TEvent> : IEquatable<EventTransition<TState, TEvent>>, IStructuralEquatable, IComparable<EventTransition<TState, TEvent>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TEvent @event;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TState state;

    /// <summary>
    /// Both arguments are stored as given, with no null check on either.
    /// </summary>
    public EventTransition(TEvent @event, TState state)
    {
        this.@event = @event;
        this.state = state;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TEvent Event => @event;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TState State => state;

    /// <summary>
    /// Calls the private typed overload directly, so no cast happens on this path.
    /// </summary>
    public int CompareTo(EventTransition<TState, TEvent> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((EventTransition<TState, TEvent>)obj);

    /// <summary>
    /// A reference of another type throws on the cast; null reaches the private overload and gives
    /// 1.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => this.CompareTo((EventTransition<TState, TEvent>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(EventTransition<TState, TEvent> obj, IComparer comp)
    {
        if (obj is null)
        {
            // Any transition ranks after null.
            return 1;
        }
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @event, obj.@event);
        if (result != 0)
        {
            return result;
        }
        // Reached only for equal events, for example two transitions on the same event, which are
        // then ordered by the states they reached.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, state, obj.state);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // State is folded in first and event second, the reverse of the comparison order.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, state) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @event) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EventTransition<TState, TEvent> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @event, obj.@event)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, state, obj.state);

    /// <summary>
    /// Null or another type fails the pattern and gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is EventTransition<TState, TEvent> other && this.Equals(other, comp);

    /// <summary>
    /// Uses the library's own equality for each field instead of a caller's comparer.
    /// </summary>
    public bool Equals(EventTransition<TState, TEvent> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@event, obj.@event)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(state, obj.state);

    public override bool Equals(object obj) => obj is EventTransition<TState, TEvent> other && this.Equals(other);
}
