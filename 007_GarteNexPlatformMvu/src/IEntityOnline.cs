/*
 * Contract for an entity's events while online, until whenOffline emits.
 */
using System;
using System.Reactive;

namespace GarteNex.Platform.Mvu;

public interface IEntityOnline<in TKey, in TState, out TEvent>
{
    IObservable<TEvent> WhenOnline(TKey key, TState state, IObservable<Unit> whenOffline);
}
