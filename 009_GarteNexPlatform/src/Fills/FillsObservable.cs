using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Fills;

/// <summary>
/// Observable factories that pass a state to their functions, so the functions can be static and
/// capture nothing.
/// </summary>
public static class FillsObservable
{
    /// <summary>
    /// Runs subscribe with the state for each subscriber; disposing the subscription disposes what
    /// subscribe returned.
    /// </summary>
    public static IObservable<TResult> Create<TState, TResult>(TState state, Func<TState, IObserver<TResult>, IDisposable> subscribe, Hint<TResult> hint) =>
        Observable.Create<TResult>(observer => subscribe(state, observer));

    /// <summary>
    /// The token is cancelled when the subscription is disposed, also while subscribeAsync is
    /// still running; the disposable it returns is disposed with the subscription.
    /// </summary>
    public static IObservable<TResult> Create<TState, TResult>(TState state, Func<TState, IObserver<TResult>, CancellationToken, Task<IDisposable>> subscribeAsync, Hint<TResult> hint) =>
        Observable.Create<TResult>((observer, cancellationToken) => subscribeAsync(state, observer, cancellationToken));

    /// <summary>
    /// The factory runs at each subscription, not when Defer is called.
    /// </summary>
    public static IObservable<TResult> Defer<TState, TResult>(TState state, Func<TState, IObservable<TResult>> observableFactory) =>
        Observable.Defer(() => observableFactory(state));

    /// <summary>
    /// Enumerates a new sequence for each subscriber and completes when it ends. Disposing the
    /// subscription cancels the token given to the factory and to the enumeration.
    /// </summary>
    public static IObservable<TResult> FromAsyncEnumerable<TState, TResult>(TState state, Func<TState, CancellationToken, IAsyncEnumerable<TResult>> asyncEnumerableFactory) =>
        Observable.Create<TResult>(async (observer, cancellationToken) =>
        {
            await foreach (var element in asyncEnumerableFactory(state, cancellationToken).WithCancellation(cancellationToken).ConfigureAwait(false))
                observer.OnNext(element);
        });
}
