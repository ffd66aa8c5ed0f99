using System;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;

namespace Fills;

/// <summary>
/// Selects one element at a time off the source's thread. While a selection runs, only the latest
/// element that comes is kept, and it is selected next. When the source completes, the kept
/// element is still selected before completion is passed on; a source error cancels the running
/// selection and is passed on in its place.
/// </summary>
internal sealed class SelectSampledObservable<TSource, TState, TResult> : IObservable<TResult>
{
    private readonly IObservable<TSource> source;
    private readonly TState state;
    private readonly Func<TState, TSource, CancellationToken, Task<TResult>> selector;

    public SelectSampledObservable(IObservable<TSource> source, TState state, Func<TState, TSource, CancellationToken, Task<TResult>> selector)
    {
        this.source = source;
        this.state = state;
        this.selector = selector;
    }

    public IDisposable Subscribe(IObserver<TResult> observer)
    {
        var sampler = new Sampler(this, observer);
        sampler.Subscription.Disposable = source.Subscribe(sampler);
        return sampler;
    }

    /// <summary>
    /// While a selection runs, only its loop calls the observer; otherwise only the source's end
    /// does. The observer is called outside the gate, so an observer that feeds the source again,
    /// on any thread, cannot deadlock with it.
    /// </summary>
    private sealed class Sampler : IObserver<TSource>, IDisposable
    {
        private readonly object gate = new();
        private readonly SelectSampledObservable<TSource, TState, TResult> parent;
        private readonly IObserver<TResult> observer;
        private readonly CancellationTokenSource cancellation = new();
        private bool hasValue;
        private TSource value;
        private bool isRunning;
        private bool isSourceCompleted;
        private Exception sourceError;
        private bool isStopped;

        public Sampler(SelectSampledObservable<TSource, TState, TResult> parent, IObserver<TResult> observer)
        {
            this.parent = parent;
            this.observer = observer;
        }

        public SingleAssignmentDisposable Subscription { get; } = new();

        public void OnNext(TSource next)
        {
            lock (gate)
            {
                if (isStopped || isSourceCompleted || sourceError is not null)
                    return;
                if (isRunning)
                {
                    // Replaces any element kept before, which is thereby dropped.
                    value = next;
                    hasValue = true;
                    return;
                }
                isRunning = true;
            }

            _ = Task.Run(() => RunAsync(next));
        }

        public void OnError(Exception error)
        {
            bool isRunningSelection;
            lock (gate)
            {
                if (isStopped || isSourceCompleted || sourceError is not null)
                    return;
                isRunningSelection = isRunning;
                if (isRunningSelection)
                    sourceError = error;
                else
                    isStopped = true;
            }

            if (isRunningSelection)
                cancellation.Cancel();
            else
                observer.OnError(error);
        }

        public void OnCompleted()
        {
            lock (gate)
            {
                if (isStopped || isSourceCompleted || sourceError is not null)
                    return;
                isSourceCompleted = true;
                // A running selection completes the sequence once the kept element is selected.
                if (isRunning)
                    return;
                isStopped = true;
            }

            observer.OnCompleted();
        }

        private async Task RunAsync(TSource next)
        {
            while (true)
            {
                TResult result;
                Exception error = null;
                try
                {
                    result = await parent.selector(parent.state, next, cancellation.Token).ConfigureAwait(false);
                }
                catch (Exception exception)
                {
                    result = default;
                    error = exception;
                }

                lock (gate)
                {
                    // After disposal the cancelled selection is no error of the sequence.
                    if (isStopped)
                        return;
                    error = sourceError ?? error;
                    if (error is not null)
                        isStopped = true;
                }

                if (error is not null)
                {
                    Subscription.Dispose();
                    observer.OnError(error);
                    return;
                }

                observer.OnNext(result);

                var isCompleted = false;
                lock (gate)
                {
                    if (isStopped)
                        return;
                    if (sourceError is not null)
                    {
                        isStopped = true;
                        error = sourceError;
                    }
                    else if (hasValue)
                    {
                        next = value;
                        value = default;
                        hasValue = false;
                    }
                    else
                    {
                        isRunning = false;
                        if (!isSourceCompleted)
                            return;
                        isStopped = true;
                        isCompleted = true;
                    }
                }

                if (error is not null)
                {
                    observer.OnError(error);
                    return;
                }

                if (isCompleted)
                {
                    observer.OnCompleted();
                    return;
                }
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                isStopped = true;
            }

            Subscription.Dispose();
            cancellation.Cancel();
        }
    }
}
