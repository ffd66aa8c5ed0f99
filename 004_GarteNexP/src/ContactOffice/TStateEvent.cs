/*
 * A field-less marker struct that links State and Event through IStateEvent, so generic code can
 * reach the initial state and the reducer through the type alone. Any two instances are equal,
 * compare as 0 and hash to 0.
 */
using System;
using System.Collections;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

[Serializable]
public readonly struct TStateEvent : IEquatable<TStateEvent>, IStructuralEquatable, IComparable<TStateEvent>, IComparable, IStructuralComparable, IStateEvent<State, Event, TStateEvent>
{
    public int CompareTo(TStateEvent obj) => 0;

    public int CompareTo(object obj) => CompareTo((TStateEvent)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        _ = (TStateEvent)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TStateEvent obj, IEqualityComparer comp) => true;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent other && Equals(other, comp);

    /// <summary>
    /// Delegates to StateModule.initial on each access.
    /// </summary>
    public static State InitialState => StateModule.initial;

    /// <summary>
    /// Folds one event into a state by delegating to StateModule.reducer, which returns the
    /// resulting State.
    /// </summary>
    public static State Reducer(State state, Event @event) => StateModule.reducer(state, @event);

    public bool Equals(TStateEvent obj) => true;

    public override bool Equals(object obj) => obj is TStateEvent other && Equals(other);
}
