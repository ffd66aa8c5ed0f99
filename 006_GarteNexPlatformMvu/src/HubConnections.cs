/*
 * Exposes hub connections as one observable, built from a connection factory that subclasses
 * supply. When the connection sequence completes, it is turned into an error, and subscribers read
 * through ShareReplayKeep.
 */
using Fills;
using Microsoft.AspNetCore.SignalR.Client;
using System.Reactive.Linq;

namespace GarteNex.Platform.Mvu;

public abstract class HubConnections : IObservable<HubConnection>
{
    protected abstract HubConnection CreateHubConnection();

    private readonly IObservable<HubConnection> observable;

    protected HubConnections()
    {
        // Concat subscribes to Throw only after the connection observable completes, so a
        // completed sequence reaches subscribers as the "closed unexpectedly" exception.
        observable = Observable.Concat(
            ReactiveSignalR.HubConnectionObservable(
                this,
                static @as => @as.CreateHubConnection()),
            Observable.Throw<HubConnection>(new Exception("The hub connection was closed unexpectedly.")))
            .ShareReplayKeep(1, TimeSpan.FromSeconds(30));
    }

    public IDisposable Subscribe(IObserver<HubConnection> observer) =>
        observable.Subscribe(observer);
}
