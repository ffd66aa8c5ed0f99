/*
 * For each connection the hubConnections observable produces, calls Observe with the hub method
 * name, the key and the available version. It then folds the versioned event updates into
 * versioned states, starting from the available state. Switch drops the stream of the previous
 * connection when a new connection arrives, and the state tuple passed to Select avoids a closure.
 */
using System.Reactive.Linq;
using Fills;
using Microsoft.AspNetCore.SignalR.Client;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public abstract class SignalRVersionedUpdates<TKey, TState, TEvent, TVersion, TStateEvent>
    : IVersionedUpdates<TKey, TVersion, TState>
    where TVersion : IVersion<TVersion>
    where TStateEvent : IStateEvent<TState, TEvent, TStateEvent>
{
    private readonly IObservable<HubConnection> hubConnections;
    private readonly string hubMethodName;

    protected SignalRVersionedUpdates(IObservable<HubConnection> hubConnections, string hubMethodName)
    {
        this.hubConnections = hubConnections;
        this.hubMethodName = hubMethodName;
    }

    public IObservable<Versioned<TVersion, TState>> ObserveByKey(TKey key
        , Versioned<TVersion, TState> available)
        => hubConnections.Select((hubMethodName, key, available), (arg, hubConnection) =>
            hubConnection.Observe(
                Hint.Of<Versioned<TVersion, EventUpdate<TState, TEvent>>>(), arg.hubMethodName
                , arg.key, arg.available.Version)
                .OfEventUpdates(arg.available, Hint.Of<TStateEvent>()))
            .Switch();
}
