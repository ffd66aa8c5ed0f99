using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Fills;

/// <summary>
/// Operators over observables. Those that take a state pass it to their functions, so the
/// functions can be static and capture nothing.
/// </summary>
public static class FillsObservableExtensions
{
    public static IObservable<TResult> Select<TSource, TState, TResult>(this IObservable<TSource> source, TState state, Func<TState, TSource, TResult> selector) =>
        source.Select(value => selector(state, value));

    /// <summary>
    /// Keeps the elements of one union case and selects from each; elements of other cases are
    /// dropped.
    /// </summary>
    public static IObservable<TResult> OfType<TSource, TCase, TResult>(this IObservable<TSource> source, Func<TCase, TResult> selector)
        where TCase : TSource =>
        source
            .Where(static value => value is TCase)
            .Select(selector, static (selector, value) => selector((TCase)value));

    /// <summary>
    /// Emits the results of the elements the selector accepts and drops the rest. A selector that
    /// throws ends the sequence with that error.
    /// </summary>
    public static IObservable<TResult> TrySelect<TSource, TResult>(this IObservable<TSource> source, TrySelector<TSource, TResult> trySelector) =>
        source
            .Select(trySelector, static (trySelector, value) => (isSelected: trySelector(value, out var result), result))
            .Where(static selection => selection.isSelected)
            .Select(static selection => selection.result);

    /// <summary>
    /// Drops every element and keeps only completion or error, typed as a sequence of TResult.
    /// </summary>
    public static IObservable<TResult> IgnoreElements<TSource, TResult>(this IObservable<TSource> source, Hint<TResult> hint) =>
        source.IgnoreElements().Select(static _ => default(TResult));

    /// <summary>
    /// All subscribers share one subscription to the source, made by the first and disposed when
    /// the last leaves. After that, or after the source ends, the next subscriber subscribes anew.
    /// </summary>
    public static IObservable<T> Share<T>(this IObservable<T> source) =>
        new ShareObservable<T>(source, static () => new Subject<T>(), TimeSpan.Zero);

    /// <summary>
    /// Like Share, and each new subscriber first receives up to bufferSize latest elements of the
    /// current shared subscription.
    /// </summary>
    public static IObservable<T> ShareReplay<T>(this IObservable<T> source, int bufferSize) =>
        new ShareObservable<T>(source, () => new ReplaySubject<T>(bufferSize), TimeSpan.Zero);

    /// <summary>
    /// Like ShareReplay, but the shared subscription is kept for the keep time after the last
    /// subscriber leaves; a subscriber that comes within it reuses the subscription and its
    /// replayed elements.
    /// </summary>
    public static IObservable<T> ShareReplayKeep<T>(this IObservable<T> source, int bufferSize, TimeSpan keep) =>
        new ShareObservable<T>(source, () => new ReplaySubject<T>(bufferSize), keep);

    /// <summary>
    /// Subscribes to an inner sequence only when no earlier one is still running; inner sequences
    /// that arrive meanwhile are dropped, not queued.
    /// </summary>
    public static IObservable<T> Exhaust<T>(this IObservable<IObservable<T>> sources) =>
        Observable.Defer(() =>
        {
            var isRunning = 0;
            return sources
                .Where(_ => Interlocked.CompareExchange(ref isRunning, 1, 0) == 0)
                .Select(source => source.Finally(() => Volatile.Write(ref isRunning, 0)))
                .Merge();
        });

    /// <summary>
    /// Runs the selector off the source's thread, one element at a time. Elements that arrive while
    /// it runs are sampled: only the latest is selected next, the ones before it are dropped.
    /// </summary>
    public static IObservable<TResult> SelectSampled<TSource, TState, TResult>(this IObservable<TSource> source, TState state, Func<TState, TSource, TResult> selector) =>
        new SelectSampledObservable<TSource, (TState state, Func<TState, TSource, TResult> selector), TResult>(
            source,
            (state, selector),
            static (arg, value, _) => Task.FromResult(arg.selector(arg.state, value)));

    /// <summary>
    /// As SelectSampled, with a selector that completes later; the next element is selected only
    /// after its task has completed. The token is cancelled when the subscription is disposed.
    /// </summary>
    public static IObservable<TResult> SelectSampled<TSource, TState, TResult>(this IObservable<TSource> source, TState state, Func<TState, TSource, CancellationToken, Task<TResult>> selector) =>
        new SelectSampledObservable<TSource, TState, TResult>(source, state, selector);

    /// <summary>
    /// An element that comes while no window is open is emitted at once and opens a window of
    /// dueTime. Of the elements that come within a window only the latest is kept; it is emitted
    /// when the window ends and opens the next one.
    /// </summary>
    public static IObservable<T> SampleWhileThrottling<T>(this IObservable<T> source, TimeSpan dueTime) =>
        new SampleWhileThrottlingObservable<T>(source, dueTime);

    /// <summary>
    /// For each subscriber, first awaits firstSelector, then subscribes to what resultSelector makes
    /// of that first value and the source. Disposing before the first value cancels its token.
    /// </summary>
    public static IObservable<TResult> StartWithAsync<TSource, TState, TFirst, TResult>(
        this IObservable<TSource> source,
        TState state,
        Func<TState, CancellationToken, Task<TFirst>> firstSelector,
        Func<TState, TFirst, IObservable<TSource>, IObservable<TResult>> resultSelector) =>
        Observable
            .FromAsync(cancellationToken => firstSelector(state, cancellationToken))
            .SelectMany(first => resultSelector(state, first, source));

    /// <summary>
    /// For each subscriber, copies the source into a channel and runs channeler over its reader.
    /// The channeler signals the observer itself; an exception it lets out becomes the error of
    /// the sequence. Disposing cancels the token and unsubscribes from the source.
    /// </summary>
    public static IObservable<TResult> Channeled<TSource, TState, TResult>(
        this IObservable<TSource> source,
        TState state,
        Func<TState, IObserver<TResult>, ChannelReader<TSource>, CancellationToken, Task> channeler,
        Hint<TResult> hint) =>
        Observable.Create<TResult>(observer =>
        {
            var channel = Channel.CreateUnbounded<TSource>(new UnboundedChannelOptions { SingleReader = true, SingleWriter = true });
            var cancellation = new CancellationDisposable();
            var subscription = source.Subscribe(
                value => channel.Writer.TryWrite(value),
                error => channel.Writer.TryComplete(error),
                () => channel.Writer.TryComplete());
            _ = ChannelerErrors(channeler(state, observer, channel.Reader, cancellation.Token), observer, cancellation.Token);
            return new CompositeDisposable(cancellation, subscription);
        });

    private static async Task ChannelerErrors<TResult>(Task channelerTask, IObserver<TResult> observer, CancellationToken cancellationToken)
    {
        try
        {
            await channelerTask.ConfigureAwait(false);
        }
        catch (Exception exception)
        {
            // Once the subscription is disposed, the cancellation that ends the channeler is no
            // error of the sequence.
            if (!cancellationToken.IsCancellationRequested)
                observer.OnError(exception);
        }
    }
}
