/*
 * Defines two generic value types for an operator session. State wraps an optional Session value
 * and supplies equality, ordering and hashing that all defer to that option. TStateEvent holds no
 * data and plugs State and Event into IStateEvent by forwarding InitialState and Reducer to
 * State.initial and State.reducer. Code bound to IStateEvent can therefore get a starting State
 * and a step function without holding any instance.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.S.OperatorSession
{
    /// <summary>
    /// Single-case union whose Tag is 0 for every value, so two States match exactly when their
    /// wrapped options match.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public readonly struct State<Episode, Proposer> : IEquatable<State<Episode, Proposer>>, IStructuralEquatable, IComparable<State<Episode, Proposer>>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// ValueNone here means no session, and because this is a struct, default(State) also holds
        /// ValueNone.
        /// </summary>
        internal readonly FSharpValueOption<Session<Episode, Proposer>> item;

        private State(FSharpValueOption<Session<Episode, Proposer>> item)
        {
            this.item = item;
        }

        public static State<Episode, Proposer> NewState(FSharpValueOption<Session<Episode, Proposer>> item) =>
            new State<Episode, Proposer>(item);

        public FSharpValueOption<Session<Episode, Proposer>> Item => item;

        public int Tag => 0;

        internal object __DebugDisplay() => ToString();

        public override string ToString() => $"State ({item})";

        public int CompareTo(State<Episode, Proposer> obj) => item.CompareTo((object)obj.item, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// Unboxes obj, so a null or non-State argument throws instead of returning a sign, while
        /// the Equals(object) overloads return false in that case.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((State<Episode, Proposer>)obj);

        public int CompareTo(object obj, IComparer comp) => item.CompareTo((object)((State<Episode, Proposer>)obj).item, comp);

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Because hash starts at 0, the shift terms add nothing, so the result is -1640531527
            // plus the option's hash; an option hash of 10 gives -1640531517.
            hash = -1640531527 + (item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(State<Episode, Proposer> obj, IEqualityComparer comp) => item.Equals((object)obj.item, comp);

        public bool Equals(object obj, IEqualityComparer comp) => obj is State<Episode, Proposer> other && Equals(other, comp);

        public bool Equals(State<Episode, Proposer> obj) => item.Equals(obj.item);

        public override bool Equals(object obj) => obj is State<Episode, Proposer> other && Equals(other);
    }

    /// <summary>
    /// Marker with no fields, so every instance is equal, compares as 0 and hashes to 0, and only
    /// its static members do any work.
    /// </summary>
    [Serializable]
    public readonly struct TStateEvent<Episode, Approver> : IEquatable<TStateEvent<Episode, Approver>>, IStructuralEquatable, IComparable<TStateEvent<Episode, Approver>>, IComparable, IStructuralComparable,
        IStateEvent<State<Episode, Approver>, Event<Episode, Approver>, TStateEvent<Episode, Approver>>
    {
        /// <summary>
        /// Calls State.initial on each access, and nothing is cached here.
        /// </summary>
        public static State<Episode, Approver> InitialState => State.initial<Episode, Approver>();

        public static State<Episode, Approver> Reducer(State<Episode, Approver> state, Event<Episode, Approver> @event) =>
            State.reducer<Episode, Approver>(state, @event);

        public int CompareTo(TStateEvent<Episode, Approver> obj) => 0;

        public int CompareTo(object obj) => CompareTo((TStateEvent<Episode, Approver>)obj);

        /// <summary>
        /// Unboxes obj before returning 0, so a null or non-TStateEvent argument throws rather than
        /// comparing equal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TStateEvent<Episode, Approver> other = (TStateEvent<Episode, Approver>)obj;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp) => 0;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(TStateEvent<Episode, Approver> obj, IEqualityComparer comp) => true;

        public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent<Episode, Approver> other && Equals(other, comp);

        public bool Equals(TStateEvent<Episode, Approver> obj) => true;

        public override bool Equals(object obj) => obj is TStateEvent<Episode, Approver> other && Equals(other);
    }
}
