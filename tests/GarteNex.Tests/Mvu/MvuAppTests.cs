/*
 * MvuAppTests subscribes to a CounterApp, pushes commands into it with OnNext, and polls until the
 * expected outcome shows up. It watches the queued runs, the feeds that FeedEntityOnline opens and
 * closes, and the redirects that RecordingInfrastructure records. The app's location and identity
 * come from single-value observables, so every successful result reads "me at /home: n". The
 * feed's first event adds 1 to the state before any command, which is why the sums below are one
 * more than the commands add up to.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.FSharp.Core;
using Xunit;
using Unit = System.Reactive.Unit;

namespace GarteNex.Tests.Mvu;

using CounterEnvironment = ViewEnvironment<int, string, string, DateTimeOffset, string>;
using Output = ViewOutput<string, string, MVOption<string>>;

/// <summary>
/// A counter app: a command n becomes the event n, the view shows the sum, names the entity
/// "feed" while the sum is below 100 and asks for a redirect to "/over" when it goes past it.
/// </summary>
public sealed class CounterApp : MvuApp<int, int, Counter, string, string, string, string, string, MVOption<string>, string, string, int, CounterApp>
{
    /// <summary>
    /// Wires the view, an empty store, the given feeds, the single command handler and the fixed
    /// location, identity and third input into the base app; the view function runs on each
    /// environment.
    /// </summary>
    public CounterApp(IEntityOnline<string, int, int> entityOnline, IInfrastructure infrastructure)
        : base(
            NullLogger<CounterApp>.Instance,
            new ViewInfo(GarteNex.Platform.Mvu.ViewInfo.Generate((CounterEnvironment environment) =>
            {
                // Output fields the view does not set are taken from the empty output.
                var empty = Monoid.Empty<Output>();
                // At exactly 100 the target is dropped but no redirect is asked: 99 keeps the feed
                // and 101 redirects.
                var targets = MList<string>.NewMList(environment.State < 100 ? ImmutableList.Create("feed") : ImmutableList<string>.Empty);
                var redirect = MVOption<string>.NewMVOption(environment.State > 100 ? FSharpValueOption<string>.NewValueSome("/over") : FSharpValueOption<string>.ValueNone);
                var output = new Output(empty.Expiration, targets, empty.ConnectivityIssues, redirect, empty.Value);
                // A negative sum turns the view result into an error; otherwise the text joins
                // identity, location and state.
                var value = environment.State < 0
                    ? FSharpResult<string, string>.NewError("negative")
                    : FSharpResult<string, string>.NewOk($"{environment.Identity} at {environment.Location}: {environment.State}");
                return new Writer<Output, FSharpResult<string, string>>(value, output);
            })),
            new Store(),
            entityOnline,
            new ICommandHandler<int, int>[] { new AddCommandHandler() },
            Observable.Return("/home"),
            Observable.Return("me"),
            Observable.Return("en"),
            infrastructure)
    {
    }

    /// <summary>
    /// Passes the commands straight through as events, so command n becomes event n.
    /// </summary>
    private sealed class AddCommandHandler : ICommandHandler<int, int>
    {
        public IEnumerable<IObservable<int>> Setup(IObservable<int> commands)
        {
            yield return commands;
        }
    }

    /// <summary>
    /// Keeps redirects in a concurrent queue in case the app reports them on a thread other than
    /// the one the test polls from.
    /// </summary>
    public sealed class RecordingInfrastructure : Infrastructure
    {
        public readonly ConcurrentQueue<string> Redirects = new();

        public override Task RedirectToLocation(string location, CancellationToken cancellationToken)
        {
            Redirects.Enqueue(location);
            return Task.CompletedTask;
        }
    }
}

/// <summary>
/// A feed per target that sends the event 1 once it is open and records when it is told to close.
/// </summary>
public sealed class FeedEntityOnline : IEntityOnline<string, int, int>
{
    public readonly ConcurrentQueue<string> Opened = new();
    public readonly ConcurrentQueue<string> Closed = new();

    /// <summary>
    /// Never keeps the stream from completing after the 1, so only TakeUntil on whenOffline ends
    /// it.
    /// </summary>
    public IObservable<int> WhenOnline(string key, int state, IObservable<Unit> whenOffline)
    {
        Opened.Enqueue(key);
        whenOffline.Subscribe(_ => Closed.Enqueue(key));
        return Observable.Return(1).Concat(Observable.Never<int>()).TakeUntil(whenOffline);
    }
}

public class MvuAppTests
{
    /// <summary>
    /// Polls the condition for up to 5 seconds and fails the test with "timed out" if it never
    /// holds.
    /// </summary>
    static void WaitFor(Func<bool> condition) =>
        Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(5)), "timed out");

    static (CounterApp App, FeedEntityOnline Feeds, CounterApp.RecordingInfrastructure Infrastructure, ConcurrentQueue<CounterApp.Run> Runs, IDisposable Subscription) Start()
    {
        var feeds = new FeedEntityOnline();
        var infrastructure = new CounterApp.RecordingInfrastructure();
        var app = new CounterApp(feeds, infrastructure);
        var runs = new ConcurrentQueue<CounterApp.Run>();
        // Subscribing starts the app; each run is queued in the order it arrives.
        var subscription = app.Subscribe(runs.Enqueue);
        return (app, feeds, infrastructure, runs, subscription);
    }

    static FSharpResult<string, string> LastResult(ConcurrentQueue<CounterApp.Run> runs) => runs.Last().Result;

    [Fact]
    public void CommandsBecomeEventsWhoseStateIsShownInTheView()
    {
        var (app, feeds, _, runs, subscription) = Start();
        using (subscription)
        {
            // The entity named by the first view opens its feed, whose event 1 reaches the state.
            WaitFor(() => runs.Any(run => run.Result.IsOk && run.Result.ResultValue == "me at /home: 1"));
            // Exactly one feed is opened, for the one target the view names.
            Assert.Equal(new[] { "feed" }, feeds.Opened);

            app.OnNext(2);
            app.OnNext(3);

            // 1 from the feed plus 2 and 3 gives 6.
            WaitFor(() => LastResult(runs).IsOk && LastResult(runs).ResultValue == "me at /home: 6");
        }
    }

    [Fact]
    public void AViewErrorIsARunResultAndDroppedTargetsAndRedirectsAreFollowed()
    {
        var (app, feeds, infrastructure, runs, subscription) = Start();
        using (subscription)
        {
            // Once the feed is open its event 1 is in the state, so the sums start from 1.
            WaitFor(() => feeds.Opened.Count == 1);

            // 1 - 10 = -9, below zero, so the view result becomes the error.
            app.OnNext(-10);
            WaitFor(() => LastResult(runs).IsError && LastResult(runs).ErrorValue == "negative");

            // Past 100 the view no longer names the feed, which is closed, and asks for a redirect.
            app.OnNext(200);
            WaitFor(() => feeds.Closed.Contains("feed") && infrastructure.Redirects.Contains("/over"));
            // Closing the feed did not lead to another being opened.
            Assert.Equal(new[] { "feed" }, feeds.Opened);
            // 1 - 10 + 200 = 191: past 100, yet still shown as an Ok result.
            Assert.Equal("me at /home: 191", LastResult(runs).ResultValue);
        }
    }
}
