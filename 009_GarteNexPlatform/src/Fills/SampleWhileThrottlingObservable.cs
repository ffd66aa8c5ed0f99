using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;

namespace Fills;

/// <summary>
/// Emits an element at once when no window is open and opens a window of dueTime. Within a
/// window only the latest element is kept; at its end that element is emitted and opens the next
/// window, and with none kept the throttling stops. On completion a kept element is emitted first.
/// </summary>
internal sealed class SampleWhileThrottlingObservable<T> : IObservable<T>
{
    private readonly IObservable<T> source;
    private readonly TimeSpan dueTime;

    public SampleWhileThrottlingObservable(IObservable<T> source, TimeSpan dueTime)
    {
        this.source = source;
        this.dueTime = dueTime;
    }

    public IDisposable Subscribe(IObserver<T> observer)
    {
        var throttler = new Throttler(dueTime, observer);
        throttler.Subscription.Disposable = source.Subscribe(throttler);
        return throttler;
    }

    private sealed class Throttler : IObserver<T>, IDisposable
    {
        private readonly object gate = new();
        private readonly TimeSpan dueTime;
        private readonly IObserver<T> observer;
        private readonly SerialDisposable window = new();
        private bool isThrottling;
        private bool hasValue;
        private T value;
        private bool isStopped;

        public Throttler(TimeSpan dueTime, IObserver<T> observer)
        {
            this.dueTime = dueTime;
            this.observer = observer;
        }

        public SingleAssignmentDisposable Subscription { get; } = new();

        public void OnNext(T next)
        {
            lock (gate)
            {
                if (isStopped)
                    return;
                if (isThrottling)
                {
                    value = next;
                    hasValue = true;
                    return;
                }
                isThrottling = true;
                observer.OnNext(next);
                OpenWindow();
            }
        }

        public void OnError(Exception error)
        {
            lock (gate)
            {
                if (isStopped)
                    return;
                isStopped = true;
                observer.OnError(error);
            }

            window.Dispose();
        }

        public void OnCompleted()
        {
            lock (gate)
            {
                if (isStopped)
                    return;
                isStopped = true;
                if (hasValue)
                {
                    var last = value;
                    value = default;
                    hasValue = false;
                    observer.OnNext(last);
                }
                observer.OnCompleted();
            }

            window.Dispose();
        }

        /// <summary>
        /// Called under the gate, so a window that ends at once still waits for the assignment.
        /// </summary>
        private void OpenWindow() =>
            window.Disposable = Scheduler.Default.Schedule(this, dueTime, static (_, self) =>
            {
                self.CloseWindow();
                return Disposable.Empty;
            });

        private void CloseWindow()
        {
            lock (gate)
            {
                if (isStopped)
                    return;
                if (!hasValue)
                {
                    isThrottling = false;
                    return;
                }
                var next = value;
                value = default;
                hasValue = false;
                observer.OnNext(next);
                OpenWindow();
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                isStopped = true;
            }

            window.Dispose();
            Subscription.Dispose();
        }
    }
}
