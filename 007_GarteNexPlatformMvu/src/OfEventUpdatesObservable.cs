using System.Reactive.Linq;
using Fills;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class OfEventUpdatesObservable
{
    /// <summary>
    /// The flag is cleared for each update UpdateState accepts and set again for a rejected one,
    /// which leaves the state unchanged, so only accepted updates come out.
    /// </summary>
    public static IObservable<Versioned<TVersion, TState>> OfEventUpdates<TVersion, TState, TEvent, TStateEvent>(
        this IObservable<Versioned<TVersion, EventUpdate<TState, TEvent>>> observable,
        Versioned<TVersion, TState> versionedInitialState, Hint<TStateEvent> stateEventHint)
        where TVersion : IVersion<TVersion>
        where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
        => observable
            .Scan((versionedState: versionedInitialState, isInitialState: true),
                (state, versionedUpdate) => IStateEvent<TState, TEvent, TStateEvent>.UpdateState(state.versionedState, versionedUpdate, out var nextVersionedState)
                    ? (nextVersionedState, false)
                    : (state.versionedState, true))
            .TrySelect<(Versioned<TVersion, TState> versionedState, bool isInitialState), Versioned<TVersion, TState>>(TrySelectVersionedState);

    /// <summary>
    /// Returns true, with the state, only when the flag is clear; otherwise result is default and
    /// false is returned.
    /// </summary>
    private static bool TrySelectVersionedState<TVersion, TState>(
        (Versioned<TVersion, TState> versionedState, bool isInitialState) state, out Versioned<TVersion, TState> result)
        where TVersion : IVersion<TVersion>
    {
        if (!state.isInitialState)
        {
            result = state.versionedState;
            return true;
        }

        result = default;
        return false;
    }
}
