/*
 * Turns an observable of versioned event transitions into a channel reader of versioned event
 * updates. AsEventUpdatesChannelReader creates a one-slot channel and passes it, with the starting
 * version, to Channeled. The callback there runs Start, which copies each transition that Match
 * accepts into the channel, then completes or faults both the channel and the observer. ToTask
 * subscribes to the observable Channeled returns, and its task is discarded, so callers see
 * results only through the returned reader.
 */
using System.Reactive.Threading.Tasks;
using System.Threading.Channels;
using Fills;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class AsEventUpdatesChannelReaderObservable
{
    /// <summary>
    /// Capacity 1 with Wait makes WriteAsync in Start pause until the reader takes the previous
    /// update, so a slow reader holds the loop back and no updates are dropped.
    /// </summary>
    private static readonly BoundedChannelOptions BoundedChannelOptions = new(1)
    {
        SingleReader = true,
        SingleWriter = true,
        FullMode = BoundedChannelFullMode.Wait
    };

    public static ChannelReader<Versioned<TVersion, EventUpdate<TState, TEvent>>> AsEventUpdatesChannelReader<TVersion, TState, TEvent>(
        this IObservable<Versioned<TVersion, EventTransition<TState, TEvent>>> observable,
        TVersion availableVersion,
        CancellationToken cancellationToken)
        where TVersion : IVersion<TVersion>
    {
        var channel = Channel.CreateBounded<Versioned<TVersion, EventUpdate<TState, TEvent>>>(BoundedChannelOptions);

        observable.Channeled((availableVersion, channel), async (state, observer, channelReader, token) =>
            {
                try
                {
                    // Completion or failure of the copy loop is passed on to the channel and the
                    // observer, so the returned reader ends the same way the loop does.
                    await Start(state.availableVersion, channelReader, state.channel.Writer, token).ConfigureAwait(false);
                    
                    state.channel.Writer.TryComplete();
                    observer.OnCompleted();
                }
                catch (Exception exception)
                {
                    state.channel.Writer.TryComplete(exception);
                    observer.OnError(exception);
                }
            }, Hint.Of<Versioned<TVersion, EventUpdate<TState, TEvent>>>())
            .ToTask(cancellationToken);
        
        return channel.Reader;
    }

    private static async ValueTask Start<TVersion, TState, TEvent>(
        TVersion availableVersion,
        ChannelReader<Versioned<TVersion, EventTransition<TState, TEvent>>> channelReader,
        ChannelWriter<Versioned<TVersion, EventUpdate<TState, TEvent>>> channelWriter,
        CancellationToken cancellationToken)
        where TVersion : IVersion<TVersion>
    {
        // WaitToReadAsync returns false once the source completes, which ends the loop normally. A
        // faulted source or cancellation throws instead and reaches the catch in the callback.
        // Transitions that Match rejects are skipped without a write.
        while (await channelReader.WaitToReadAsync(cancellationToken).ConfigureAwait(false))
            while (channelReader.TryRead(out var versionedTransition))
                if (versionedTransition.Match(availableVersion, out var versionedUpdate))
                    await channelWriter.WriteAsync(versionedUpdate, cancellationToken).ConfigureAwait(false);
    }
}
