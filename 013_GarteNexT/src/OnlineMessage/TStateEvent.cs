/*
 * Field-less struct that plugs State and Event into the platform's IStateEvent contract. It
 * supplies a starting state and a reducer that hands each (state, event) pair to State.reducer.
 * Having no data, all instances are equal, compare as 0 and hash to 0.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage
{
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public readonly struct TStateEvent<Recipient, Address, Sender> : IEquatable<TStateEvent<Recipient, Address, Sender>>, IStructuralEquatable, IComparable<TStateEvent<Recipient, Address, Sender>>, IComparable, IStructuralComparable, GarteNex.Platform.Domain.IStateEvent<State<Recipient, Address, Sender>, Event<Recipient, Address, Sender>, TStateEvent<Recipient, Address, Sender>>
    {
        /// <summary>
        /// A message no event has reached yet.
        /// </summary>
        public static State<Recipient, Address, Sender> InitialState => State<Recipient, Address, Sender>.NewState(FSharpValueOption<OnlineMessage<Recipient, Address, Sender>>.ValueNone);

        /// <summary>
        /// Forwards unchanged to State.reducer; this type adds no logic of its own to how events
        /// fold into state.
        /// </summary>
        public static State<Recipient, Address, Sender> Reducer(State<Recipient, Address, Sender> state, Event<Recipient, Address, Sender> @event) => State.reducer(state, @event);

        public int CompareTo(TStateEvent<Recipient, Address, Sender> obj) => 0;

        public int CompareTo(object obj) => CompareTo((TStateEvent<Recipient, Address, Sender>)obj);

        public int CompareTo(object obj, IComparer comp)
        {
            // The cast still runs, so a null or wrong-typed obj throws even though any successful
            // call returns 0.
            _ = (TStateEvent<Recipient, Address, Sender>)obj;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp) => 0;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(TStateEvent<Recipient, Address, Sender> obj, IEqualityComparer comp) => true;

        /// <summary>
        /// False only when obj is not a TStateEvent with the same type arguments, null included.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent<Recipient, Address, Sender> other && Equals(other, comp);

        public bool Equals(TStateEvent<Recipient, Address, Sender> obj) => true;

        public override bool Equals(object obj) => obj is TStateEvent<Recipient, Address, Sender> other && Equals(other);
    }
}
