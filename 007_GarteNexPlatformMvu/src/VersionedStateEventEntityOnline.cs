/*
 * Pairs a versioned updates source, keyed like the entity, with a stored-entity target whose info
 * item is a versioned state. Each info-item state comes with its own initial state and reducer
 * through TEntityInfoItemStateEvent.
 */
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
    : IEntityOnline<TKey, TState, TEvent>
    where TEntityInfoItemVersion : IVersion<TEntityInfoItemVersion>
    where TVersionedUpdates : IVersionedUpdates<TKey, TEntityInfoItemVersion, TEntityInfoItemState>
    where TEntityInfoItemStateEvent : IStateEvent<TEntityInfoItemState, TEntityInfoItemEvent, TEntityInfoItemStateEvent>
    where TStoredEntityTarget : IStoredEntityTarget<TKey, TState, TEvent, string, Versioned<TEntityInfoItemVersion, TEntityInfoItemState>, TStoredEntityTarget>
{
    private readonly TVersionedUpdates versionedUpdates;

    protected VersionedStateEventEntityOnline(TVersionedUpdates versionedUpdates)
    {
        this.versionedUpdates = versionedUpdates;
    }

    /// <summary>
    /// Per-key hook over the versioned state stream that derived classes may override to filter or
    /// reshape it. The default returns the stream unchanged.
    /// </summary>
    protected virtual IObservable<Versioned<TEntityInfoItemVersion, TEntityInfoItemState>> VersionedStatesSelector(
        TKey key,
        IObservable<Versioned<TEntityInfoItemVersion, TEntityInfoItemState>> observable) =>
        observable;
}
