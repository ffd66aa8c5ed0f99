using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace Fills;

/// <summary>
/// Shares one subscription to the source among all subscribers, through a subject made for each
/// connection. The first subscriber connects. The connection is dropped when the last subscriber
/// leaves, after the keep time if there is one, or when the source ends; the next subscriber then
/// connects anew with a new subject, so an ended or errored connection is never handed out again.
/// </summary>
internal sealed class ShareObservable<T> : IObservable<T>
{
    private readonly object gate = new();
    private readonly IObservable<T> source;
    private readonly Func<ISubject<T>> subjectFactory;
    private readonly TimeSpan keep;
    private Connection connection;

    public ShareObservable(IObservable<T> source, Func<ISubject<T>> subjectFactory, TimeSpan keep)
    {
        this.source = source;
        this.subjectFactory = subjectFactory;
        this.keep = keep;
    }

    public IDisposable Subscribe(IObserver<T> observer)
    {
        Connection current;
        bool isNew;
        lock (gate)
        {
            isNew = connection is null;
            if (isNew)
                connection = new Connection(this);
            current = connection;
            current.Count++;
            // A subscriber within the keep time cancels the pending disconnect.
            current.Keep.Disposable = Disposable.Empty;
        }

        // The subscriber is attached before connecting, so it misses nothing the source emits
        // while it is being subscribed to.
        var subscription = current.Subject.Subscribe(observer);
        if (isNew)
            current.Connect();

        return Disposable.Create((parent: this, current, subscription), static arg =>
        {
            arg.subscription.Dispose();
            arg.parent.Release(arg.current);
        });
    }

    private void Release(Connection current)
    {
        lock (gate)
        {
            if (--current.Count > 0)
                return;

            if (keep > TimeSpan.Zero && connection == current)
            {
                current.Keep.Disposable = Scheduler.Default.Schedule((parent: this, current), keep, static (_, arg) =>
                {
                    arg.parent.Disconnect(arg.current);
                    return Disposable.Empty;
                });
                return;
            }

            if (connection == current)
                connection = null;
        }

        current.Dispose();
    }

    private void Disconnect(Connection current)
    {
        lock (gate)
        {
            if (current.Count > 0)
                return;

            if (connection == current)
                connection = null;
        }

        current.Dispose();
    }

    private void Detach(Connection current)
    {
        lock (gate)
        {
            if (connection == current)
                connection = null;
        }
    }

    private sealed class Connection : IDisposable
    {
        private readonly ShareObservable<T> parent;
        private readonly SingleAssignmentDisposable subscription = new();

        public Connection(ShareObservable<T> parent)
        {
            this.parent = parent;
            Subject = parent.subjectFactory();
        }

        public ISubject<T> Subject { get; }

        public SerialDisposable Keep { get; } = new();

        public int Count;

        /// <summary>
        /// The connection is detached before its subject ends, so a subscriber that reacts to the
        /// end by subscribing again gets a new connection.
        /// </summary>
        public void Connect() =>
            subscription.Disposable = parent.source.Subscribe(
                value => Subject.OnNext(value),
                error =>
                {
                    parent.Detach(this);
                    Subject.OnError(error);
                },
                () =>
                {
                    parent.Detach(this);
                    Subject.OnCompleted();
                });

        public void Dispose()
        {
            Keep.Dispose();
            subscription.Dispose();
        }
    }
}
