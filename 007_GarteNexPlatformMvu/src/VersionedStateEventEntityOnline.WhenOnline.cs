using System;
using System.Reactive;
using System.Reactive.Linq;
using Fills;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public abstract partial class VersionedStateEventEntityOnline<
    TKey, TState, TEvent,
    TEntityInfoItemVersion, TEntityInfoItemState, TEntityInfoItemEvent,
    TVersionedUpdates, TEntityInfoItemStateEvent, TStoredEntityTarget>
{
    /// <summary>
    /// Follows the versioned state of one key from the version the app already holds, or from the
    /// initial state when it holds none. A feed that completes or fails is subscribed to again
    /// after two seconds, asking from the last version received. This repeats until whenOffline
    /// fires, and then a went-offline event is appended.
    /// </summary>
    public IObservable<TEvent> WhenOnline(TKey key, TState state, IObservable<Unit> whenOffline)
    {
        var lastOk = TStoredEntityTarget.EntityInfo__(key, state).LastOk;
        var available = lastOk.IsSome
            ? lastOk.Value.Item
            : new Versioned<TEntityInfoItemVersion, TEntityInfoItemState>(TEntityInfoItemVersion.Initial, TEntityInfoItemStateEvent.InitialState);
        return Observable
            .Defer(() => this.VersionedStatesSelector(key, this.versionedUpdates.ObserveByKey(key, available))
                .Do(versionedState => available = versionedState))
            .EntityOnlineEvents()
            .RepeatWhen(completions => completions.DelaySafe(TimeSpan.FromSeconds(2)))
            .RetryWhen(errors => errors.DelaySafe(TimeSpan.FromSeconds(2)))
            .TakeUntil(whenOffline)
            .AppendWentOfflineEvent()
            .Select(entityOnlineEvent => TStoredEntityTarget.NamedEvent__(key, entityOnlineEvent));
    }
}
