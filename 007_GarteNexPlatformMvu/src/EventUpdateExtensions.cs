using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class EventUpdateExtensions
{
    extension<TState, TEvent, TStateEvent>(IStateEvent<TState, TEvent, TStateEvent>)
        where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
    {
        /// <summary>
        /// Applies an update to the state it was made for. An event is accepted only for the version
        /// right after the state's, and is run through the reducer; a whole state is accepted for
        /// any later version. An update for the same or an older version, or an event that skips a
        /// version, is rejected: false is returned and the result is the state unchanged.
        /// </summary>
        public static bool UpdateState<TVersion>(
            Versioned<TVersion, TState> versionedState,
            Versioned<TVersion, EventUpdate<TState, TEvent>> versionedUpdate,
            out Versioned<TVersion, TState> nextVersionedState)
            where TVersion : IVersion<TVersion>
        {
            switch (versionedUpdate.Item)
            {
                case EventUpdate<TState, TEvent>.Event { Item: var @event } when TVersion.Compare(versionedUpdate.Version, TVersion.Successor(versionedState.Version)) == 0:
                    nextVersionedState = new Versioned<TVersion, TState>(versionedUpdate.Version, TStateEvent.Reducer(versionedState.Item, @event));
                    return true;
                case EventUpdate<TState, TEvent>.State { Item: var state } when TVersion.Compare(versionedUpdate.Version, versionedState.Version) > 0:
                    nextVersionedState = new Versioned<TVersion, TState>(versionedUpdate.Version, state);
                    return true;
                default:
                    nextVersionedState = versionedState;
                    return false;
            }
        }
    }
}
