using System.Reactive.Linq;
using Fills;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class OfEventUpdatesObservable
{
    /// <summary>
    /// The flag begins true and becomes false after the first update UpdateState accepts. A
    /// rejected update leaves both the state and the flag unchanged.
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
                    : state)
            .TrySelect<(Versioned<TVersion, TState> versionedState, bool isInitialState), Versioned<TVersion, TState>>(TrySelectVersionedState)
            // A rejected update repeats the state before it, which is dropped here.
            .DistinctUntilChanged();

    /// <summary>
    /// Returns true, with the state, only once the flag is cleared; otherwise result is default
    /// and false is returned.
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
