using System.Reactive.Linq;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class AsEventUpdatesObservable
{
    /// <summary>
    /// The available version is carried through Scan and moves forward only when Match accepts
    /// a transition; otherwise the previous state is kept.
    /// Only a state whose version moved comes out, so a rejected transition sends nothing.
    /// </summary>
    public static IObservable<Versioned<TVersion, EventUpdate<TState, TEvent>>> AsEventUpdates<TVersion, TState, TEvent>(
        this IObservable<Versioned<TVersion, EventTransition<TState, TEvent>>> observable, TVersion availableVersion)
        where TVersion : IVersion<TVersion>
        => observable
            .Scan<Versioned<TVersion, EventTransition<TState, TEvent>>, (TVersion availableVersion, Versioned<TVersion, EventUpdate<TState, TEvent>> latestTransition)>(
                (availableVersion, default), (state, transition) =>   transition.Match(state.availableVersion, out var nextState) ? (nextState.Version, nextState) : state)
            .DistinctUntilChanged(state => state.availableVersion)
            .Where(state => state.latestTransition.Item is not null)
            .Select(state => state.latestTransition);
}
