/*
 * Hosts the app's root component: it subscribes to the MVU app's run stream, renders each run's
 * view or a spinner, and sends commands from the view back to the app. Each run's output is tapped
 * to feed two subjects that drive background work: sending the latest notification token to the
 * token service and marking online messages as read through the chat command service. Both
 * background pipelines retry failed calls after two seconds and stop when the component is
 * disposed.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.FSharp.Core;
using Fills;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Client.Shared.Forms;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Chat;
using Unit = System.Reactive.Unit;
using Event = GarteNex.Mobile.App.Shared.Event;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App;

using Run = MvuApp<State, Event, TStateEvent, FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>, EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, View, Command, MvuApp>.Run;

public class Main : ManualRenderComponentBase, IDisposable
{
    /// <summary>
    /// Holds the disposal signal; Dispose emits on it, and TakeUntil uses that emission to end the
    /// background pipelines.
    /// </summary>
    private readonly ReplaySubject<Unit> disposes = new(1);
    private readonly Subject<FSharpValueOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>> notificationTokenUpdateRequests = new();
    private readonly Subject<FSharpSet<GarteNex.Shared.OnlineMessage.Key>> unreadOnlineMessages = new();

    [Inject]
    private ICommandService ChatCommandService { get; set; } = null!;

    [Inject]
    private GarteNex.Mobile.App.Shared.INotificationTokenService NotificationTokenService { get; set; } = null!;

    [Inject]
    private MvuApp MvuApp { get; set; } = null!;
    
    private readonly IObservable<Run> runs;

    public Main()
    {
        // DistinctUntilChanged drops repeated requests, and Switch abandons a pending update when
        // a newer request arrives, so only the latest token is sent; a request with no value maps
        // to an empty sequence and so cancels the pending update without sending anything.
        var sessionUpdatesObservable = notificationTokenUpdateRequests.DistinctUntilChanged().Select(option =>
        {
            var a = option.TryGetValue(out var identified) ? Observable.FromAsync(cancellationToken =>
                NotificationTokenService.Update(identified.Key, identified.Value, cancellationToken)
            ).RetryWhen(errors => errors.Delay(TimeSpan.FromSeconds(2))) : Observable.Empty<Unit>();
            return a;
        }).Switch();
        // Each message key gets its own group, which closes when that key's value turns false;
        // inside the group, a true value starts a Read call that is retried every two seconds, and
        // the Switch drops any pending call once the group ends.
        var readOnlineMessagesObservable = unreadOnlineMessages.Differences().GroupByUntil(Identified.KeyOf<GarteNex.Shared.OnlineMessage.Key, bool>, Identified.ValueOf<GarteNex.Shared.OnlineMessage.Key, bool>, group => group.Where(exists => !exists)).Select(group => group.Where(exists => exists).DistinctUntilChanged().Select(exists =>
            Observable.FromAsync(cancellationToken =>
                ChatCommandService.Read(group.Key, cancellationToken)
            ).RetryWhen(errors => errors.Delay(TimeSpan.FromSeconds(2))))
            .Append(Observable.Empty<Unit>())
            .Switch()
        ).Merge();

        // ToTask subscribes here in the constructor without being awaited, so the pipeline runs
        // until Dispose signals disposes.
        Observable.Merge(sessionUpdatesObservable, readOnlineMessagesObservable)
            .TakeUntil(disposes)
            .ToTask();

        // Defer postpones reading the injected MvuApp property until subscription, since injection
        // happens after the constructor runs.
        runs = Observable.Defer<Run>(() => MvuApp).Do(next =>
        {
            var output = next.Output.Value;
            try
            {
                var t = output.NotificationTokenUpdate.Item;
                notificationTokenUpdateRequests.OnNext(t);
            }
            catch { }

            // Kept in its own try block so that a throw while forwarding the token request does
            // not skip forwarding the unread messages.
            try
            {
                var key = output.UnreadOnlineMessages.Item;
                unreadOnlineMessages.OnNext(key);
            }
            catch { }
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Subscribe<Run>>(0);
        builder.AddAttribute(1, "To", runs);
        // Subscribe re-renders this fragment for each run: a run with a view renders Root bound to
        // the app, and any other run shows a spinner.
        builder.AddAttribute(2, "ChildContent", (RenderFragment<Run>)(run => content =>
        {
            if (run.Result.TryGetValue(out var view))
            {
                content.OpenComponent<Root<MvuApp>>(3);
                content.AddAttribute(4, "Observer", MvuApp);
                content.AddAttribute(5, "View", view);
                // Commands raised by the view are passed back into the app through OnNext.
                content.AddAttribute(6, "OnNext", (Action<MvuApp, Command>)((app, command) => app.OnNext(command)));
                content.CloseComponent();
            }
            else
            {
                content.OpenComponent<Spinner>(7);
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    public void Dispose()
    {
        using (disposes)
        using (notificationTokenUpdateRequests)
        using (unreadOnlineMessages)
        {
            // The signal is sent before the using blocks dispose the subjects; TakeUntil then
            // unsubscribes, which cancels any service call still in flight.
            disposes.OnNext(Unit.Default);
            disposes.OnCompleted();
        }
    }
}
