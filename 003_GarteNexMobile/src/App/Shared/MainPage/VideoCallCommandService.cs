/*
 * Drives a video call as a stream of events. Each Make starts a sequence that reports Started,
 * then runs a location phase and then a call phase. The location phase gets the device position
 * and sends it to the call's initiator over a hub connection, unless Skip cuts it short. The call
 * phase is built from connection info that the hub returns. HangUp can stop the call at any point,
 * and every call sequence ends with Cleared. Commands reach only the subscriptions that are active
 * when they are issued.
 */
#nullable enable
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using Fills;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.FSharp.Core;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using AcquiredGeolocation = GarteNex.Shared.AcquiredGeolocation;
using CallLocationBody = GarteNex.T.OnlineMessage.CallLocationBody;

namespace GarteNex.Mobile.App.Shared.MainPage;

internal sealed class VideoCallCommandService : IVideoCallCommandService
{
    private static readonly IGeolocation GeolocationSensor = Microsoft.Maui.Devices.Sensors.Geolocation.Default;
    private readonly AppHubConnections appHubConnections;
    private readonly IVideoCallCommandServiceCallPhase callPhase;
    private readonly Subject<ConnectionContext> makes = new();
    private readonly Subject<Unit> skips = new();
    private readonly Subject<Unit> hangUps = new();
    private readonly IObservable<VideoCallCommand.Event> deviceDisplayKeepOn;
    private readonly IObservable<VideoCallCommand.Event> observable;

    public VideoCallCommandService(
        AppHubConnections appHubConnections,
        IVideoCallCommandServiceCallPhase callPhase
    )
    {
        this.appHubConnections = appHubConnections;
        this.callPhase = callPhase;
        // The screen stays on only while a call is active; each call's subscription turns it off
        // again when it is disposed.
        Action keepScreenOff = () => DeviceDisplay.KeepScreenOn = false;
        this.deviceDisplayKeepOn = FillsObservable.Create<Action, VideoCallCommand.Event>(
            keepScreenOff,
            (deviceDisplayKeepOff, _) =>
            {
                DeviceDisplay.KeepScreenOn = true;
                return Disposable.Create(deviceDisplayKeepOff);
            },
            Hint.Of<VideoCallCommand.Event>()
        );
        // Each subscriber gets its own pipeline over the shared subjects, so two subscribers would
        // each run the location and call phases for a single Make. HangUp cuts the current call at
        // any phase, and Cleared is still appended after it.
        this.observable = this.makes.Timestamp()
            .Select(
                this,
                (by, timestamped) =>
                    Observable.Concat(
                        Observable.Return(VideoCallCommand.Event.NewStarted(new VideoCallCommand.StartedEvent(timestamped.Timestamp))),
                        by.LocationPhase(timestamped.Value),
                        by.CallPhase(timestamped.Value)
                    )
                    // The screen stays on only until the phases end, so a call that ends by itself (ended
                    // by the far side, or a call phase that failed) is cleared as a hung-up one is.
                    .Publish(phases => phases.Merge(by.deviceDisplayKeepOn.TakeUntil(phases.LastOrDefaultAsync())))
                    .TakeUntil(by.hangUps)
                    .Append(VideoCallCommand.Event.Cleared)
            )
            .Exhaust();
    }
    /// <summary>
    /// Any failure, either while requesting connection info or inside the phase returned for it,
    /// ends the call phase quietly with no event of its own, so Cleared follows at once.
    /// </summary>
    private IObservable<VideoCallCommand.Event> CallPhase(ConnectionContext context) =>
        Observable.DeferAsync(async cancellationToken =>
        {
            var connectionInfo = await this.RequestConnectionInfo(this.callPhase.IsWebRtc, context, cancellationToken);
            return this.callPhase.ForConnectionInfo(connectionInfo);
        })
        .Catch((Exception _) => Observable.Empty<VideoCallCommand.Event>());

    /// <summary>
    /// Uses the first hub connection the shared source yields, and the call phase cannot begin
    /// until the server replies.
    /// </summary>
    private async Task<ConnectionInfo> RequestConnectionInfo(bool isWebRtc, ConnectionContext context, CancellationToken cancellationToken)
    {
        var connection = await this.appHubConnections.FirstAsync().ToTask(cancellationToken);
        return await connection.InvokeAsync<ConnectionInfo>("RequestConnectionInfoCore", isWebRtc, context, cancellationToken);
    }

    /// <summary>
    /// Pushes into a subject, so a Make issued while nothing is subscribed is dropped.
    /// </summary>
    public void Make(ConnectionContext context) => this.makes.OnNext(context);

    /// <summary>
    /// Acts only while a location phase is listening; a Skip issued before that phase or after it
    /// ends is lost.
    /// </summary>
    public void Skip() => this.skips.OnNext(default!);

    public void HangUp() => this.hangUps.OnNext(default!);

    public IDisposable Subscribe(IObserver<VideoCallCommand.Event> observer) =>
        this.observable.Subscribe(observer);

    /// <summary>
    /// Nested usings dispose hangUps first and makes last; nothing else is torn down here.
    /// </summary>
    public void Dispose()
    {
        using (this.makes)
        using (this.skips)
        using (this.hangUps)
        { }
    }

    /// <summary>
    /// Switch follows the newest inner sequence, so a Skip that arrives while the location is still
    /// being acquired or sent drops that work and cancels its token. The phase ends right after the
    /// first skipped, send-succeeded, acquisition-failed or send-failed event, which is still
    /// passed on. An acquisition-succeeded event alone lets the phase continue.
    /// </summary>
    private IObservable<VideoCallCommand.Event> LocationPhase(ConnectionContext context) =>
        Observable.Merge(this.SkipCase(), this.LocationCase(context))
        .Switch()
        .TakeUntil(
            @event => !(@event is { IsSkipped: false, IsLocationSendSucceeded: false, IsLocationAcquisitionFailed: false, IsLocationSendFailed: false })
        );

    private IObservable<IObservable<VideoCallCommand.Event>> SkipCase() =>
            this.skips.Timestamp()
            .Select(timestamped => Observable.Return(VideoCallCommand.Event.NewSkipped(new VideoCallCommand.SkippedEvent(timestamped.Timestamp))));

    private IObservable<IObservable<VideoCallCommand.Event>> LocationCase(ConnectionContext context) =>
            Observable.FromAsync(async cancellationToken =>
            {
                var accuracy = new GeolocationRequest(GeolocationAccuracy.Best);
                var locationTask = VideoCallCommandService.GeolocationSensor.GetLocationAsync(accuracy, cancellationToken);
                // The request and a two-second delay run together, so success is reported no
                // sooner than two seconds: a fix ready at 0.5 s is reported at 2 s, and one taking
                // 3 s is reported at 3 s.
                await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                // A null location, like any other exception here, ends up as one
                // acquisition-failed event, which closes the location phase.
                var location = await locationTask
                    // Don't await any IO operations after this point to make sure that DateTimeOffset.UtcNow is as close as possible to the actual acquisition time.
                    ?? throw new FeatureNotEnabledException("GeolocationSensor returned a null location.");
                var acquiredGeolocation = new AcquiredGeolocation(new GarteNex.Shared.Geolocation(location.Latitude, location.Longitude), ValueOption.OfNullable(location.Accuracy));
                var callLocationBody = new CallLocationBody(acquiredGeolocation);
                // The acquisition event is emitted before sending starts, so subscribers see the
                // location even if the send then fails.
                return this.LocationSendPart(context, callLocationBody)
                .StartWith([VideoCallCommand.Event.NewLocationAcquisitionSucceeded(new VideoCallCommand.LocationAcquisitionSucceededEvent(acquiredGeolocation, DateTimeOffset.UtcNow))]);
            })
            .Catch((Exception _) => Observable.Return(Observable.Return(VideoCallCommand.Event.NewLocationAcquisitionFailed(new VideoCallCommand.LocationAcquisitionFailedEvent(VideoCallCommand.LocationAcquisitionError.LocationAcquisitionError, DateTimeOffset.UtcNow)))));

    private IObservable<VideoCallCommand.Event> LocationSendPart(ConnectionContext context, CallLocationBody callLocationBody) =>
            Observable.FromAsync(async cancellationToken =>
            {
                // The send starts before the delay, so success is reported after whichever takes
                // longer, and a send error surfaces at the await as a send-failed event.
                var delivered = this.SendLocation(context, callLocationBody, cancellationToken);
                await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                await delivered;
                return VideoCallCommand.Event.NewLocationSendSucceeded(new VideoCallCommand.LocationSendSucceededEvent(DateTimeOffset.UtcNow));
            })
            .Catch((Exception _) => Observable.Return(VideoCallCommand.Event.NewLocationSendFailed(new VideoCallCommand.LocationSendFailedEvent(VideoCallCommand.LocationSendError.LocationSendError, DateTimeOffset.UtcNow))));

    private async Task SendLocation(ConnectionContext context, CallLocationBody callLocationBody, CancellationToken cancellationToken)
    {
        var connection = await this.appHubConnections.FirstAsync().ToTask(cancellationToken);
        // Errors while reaching the initiator surface as a send-failed event through
        // LocationSendPart.
        var peer = context.Initiator.Item;
        await connection.InvokeAsync("SendVideoCallLocation", peer, callLocationBody, cancellationToken);
    }
}
