/*
 * Turns a key's updates feed into the entity's online events, each wrapped with the key through
 * the target type's static NamedEvent__.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Fills;

namespace GarteNex.Platform.Mvu;

public abstract class StateEntityOnline<TKey, TState, TEvent, TEntityInfoItem, TUpdates, TStoredEntityTarget>
    : IEntityOnline<TKey, TState, TEvent>
    where TUpdates : IUpdates<TKey, TEntityInfoItem>
    where TStoredEntityTarget : IStoredEntityTarget<TKey, TState, TEvent, string, TEntityInfoItem, TStoredEntityTarget>
{
    private readonly TUpdates updates;

    protected StateEntityOnline(TUpdates updates)
    {
        this.updates = updates;
    }

    /// <summary>
    /// RepeatWhen and RetryWhen resubscribe two seconds after a completion or an error. TakeUntil
    /// sits outside both, so whenOffline ends the restart loop before AppendWentOfflineEvent runs.
    /// </summary>
    public IObservable<TEvent> WhenOnline(TKey key, TState state, IObservable<Unit> whenOffline) =>
        this.updates[key]
            .EntityOnlineEvents()
            .RepeatWhen(completions => completions.DelaySafe(TimeSpan.FromSeconds(2)))
            .RetryWhen(errors => errors.DelaySafe(TimeSpan.FromSeconds(2)))
            .TakeUntil(whenOffline)
            .AppendWentOfflineEvent()
            .Select(key, (key, entityOnlineEvent) =>
                TStoredEntityTarget.NamedEvent__(key, entityOnlineEvent));
}
