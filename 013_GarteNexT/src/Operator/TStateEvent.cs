/*
 * Supplies the initial State and the StateModule reducer as static members for IStateEvent. The
 * struct has no fields, so every instance is equal, compares as 0 and hashes to 0.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Operator
{
    [Serializable]
    public readonly struct TStateEvent : IEquatable<TStateEvent>, IStructuralEquatable, IComparable<TStateEvent>, IComparable, IStructuralComparable, IStateEvent<State, Event, TStateEvent>
    {
        public static State InitialState => StateModule.initial;
        public static State Reducer(State state, Event @event) => StateModule.reducer(state, @event);

        public int CompareTo(TStateEvent obj) => 0;

        public int CompareTo(object obj) => CompareTo((TStateEvent)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            // The discarded cast makes a non-TStateEvent argument throw instead of quietly
            // returning 0.
            _ = (TStateEvent)obj;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp) => 0;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(TStateEvent obj, IEqualityComparer comp) => true;

        public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent other && Equals(other, comp);

        public bool Equals(TStateEvent obj) => true;

        public override bool Equals(object obj) => obj is TStateEvent other && Equals(other);
    }
}
