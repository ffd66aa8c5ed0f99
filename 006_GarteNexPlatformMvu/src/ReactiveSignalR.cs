/*
 * Turns a SignalR HubConnection into an observable. Each subscription creates a connection from
 * the factory, hooks its Closed event, starts it and emits it once. A close with an exception
 * becomes OnError and a close without one becomes OnCompleted. Disposing the subscription unhooks
 * the handler and disposes the connection. When a later step throws, each layer undoes its own
 * step before rethrowing: ForOnClosed stops the started connection, ForHubConnection removes the
 * handler, and the outer lambda disposes the connection.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Fills;
using Microsoft.AspNetCore.SignalR.Client;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class ReactiveSignalR
{
    /// <summary>
    /// Connects/disconnect automatically.
    /// </summary>
    /// <param name="arg">Argument to the <paramref name="hubConnectionFactory"/></param>
    /// <param name="hubConnectionFactory">The factory function to create the <see cref="HubConnection" /></param>
    /// <typeparam name="TArg">The type of the argument to hubConnectionFactory</typeparam>
    /// <returns>Observable of <see cref="HubConnection"/></returns>
    public static IObservable<HubConnection> HubConnectionObservable<TArg>(TArg arg
        , Func<TArg, HubConnection> hubConnectionFactory)
        => FillsObservable.Create((arg, hubConnectionFactory)
        , async (tuple, observer, cancellationToken) =>
        {
            var (arg, hubConnectionFactory) = tuple;
            var hubConnection = hubConnectionFactory(arg);
            try
            {
                return await ForHubConnection(observer, hubConnection, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch
            {
                // The await using on a discard disposes the connection asynchronously before the
                // exception propagates.
                await using var _ = hubConnection;
                throw;
            }
        }
        , Hint.Of<HubConnection>());

    private static async Task<IDisposable> ForHubConnection(
        IObserver<HubConnection> observer, HubConnection hubConnection
        , CancellationToken cancellationToken)
    {
        Func<Exception?, Task> onClosed = nullableException =>
        {
            if(nullableException is { } exception)
            {
                observer.OnError(exception);
            }
            else
            {
                observer.OnCompleted();
            }
            return Task.CompletedTask;
        };

        // The handler is attached before StartAsync, so any close from this point on is reported
        // to the observer.
        hubConnection.Closed += onClosed;

        try
        {
            return await ForOnClosed(observer, hubConnection, onClosed, cancellationToken)
                .ConfigureAwait(false);
        }
        catch
        {
            hubConnection.Closed -= onClosed;
            throw;
        }
    }

    private static async Task<IDisposable> ForOnClosed(IObserver<HubConnection> observer
        , HubConnection hubConnection, Func<Exception?, Task> onClosed, CancellationToken cancellationToken)
    {
        await hubConnection.StartAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            observer.OnNext(hubConnection);

            // The static lambda takes its state as a tuple rather than capturing variables.
            return Disposable.Create((hubConnection, onClosed), static arg =>
            {
                var (hubConnection, onClosed) = arg;
                // The empty catch keeps exceptions from unhooking or disposing out of the
                // subscription's Dispose.
                try
                {
                    try
                    {
                        hubConnection.Closed -= onClosed;
                    }
                    finally
                    {
                        hubConnection.DisposeAsync();
                    }
                }
                catch
                {
                }
            });
        }
        catch
        {
            // CancellationToken.None lets the stop run even when the start token has already been
            // cancelled.
            await hubConnection.StopAsync(CancellationToken.None).ConfigureAwait(false);
            throw;
        }
    }
}
