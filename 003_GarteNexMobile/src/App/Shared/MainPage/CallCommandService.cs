/*
 * Runs a call sequence as a stream of CallCommand events driven by three hot subjects. Make pushes
 * a phone number; for each push a sequence emits Started, then a location phase that reads the
 * device position and sends it over the hub unless the user skips, then a call phase that opens
 * the phone dialer. HangUp cuts the sequence short, and Cleared is appended at the end either way.
 * Exhaust drops Make calls while a sequence is running. Every Subscribe builds its own chain on
 * the subjects, so the location and dial work runs once per active subscriber.
 */
namespace GarteNex.Mobile.App.Shared.MainPage;

using Fills;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared.MainPage;
using GarteNex.Mobile.WebRtc.Client;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.T.OnlineMessage;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;

internal sealed class CallCommandService : ICallCommandService, IObservable<CallCommand.Event>, IDisposable
{
    private static readonly IGeolocation GeolocationSensor = Microsoft.Maui.Devices.Sensors.Geolocation.Default;

    private readonly AppHubConnections appHubConnections;
    private readonly IObservable<CallCommand.Event> observable;
    /// <summary>
    /// Skips and hang-ups carry F# Unit, whose value is null, which is why Skip and HangUp push
    /// null.
    /// </summary>
    private readonly Subject<PhoneNumber> makes = new();
    private readonly Subject<Unit> skips = new();
    private readonly Subject<Unit> hangUps = new();

    public CallCommandService(
        AppHubConnections appHubConnections)
    {
        this.appHubConnections = appHubConnections;
        // The Select overload passes this as state (e). Timestamp stamps Started with the moment
        // Make was called. Hang-ups pushed before a sequence subscribes are lost because the
        // subject is hot.
        this.observable = this.makes.Timestamp().Select(this, (e, timestamped) =>
            Observable
                .Concat(
                    Observable.Return(CallCommand.Event.NewStarted(new CallCommand.StartedEvent(timestamped.Timestamp))),
                    e.LocationPhase(timestamped.Value),
                    CallPhase())
                .TakeUntil(e.hangUps)
                .Append(CallCommand.Event.Cleared))
            .Exhaust();
    }
    
    public void Make(PhoneNumber phoneNumber) =>
        this.makes.OnNext(phoneNumber);

    public void Skip() =>
        this.skips.OnNext(null);

    public void HangUp() =>
        this.hangUps.OnNext(null);

    public IDisposable Subscribe(IObserver<CallCommand.Event> observer) =>
        this.observable.Subscribe(observer);

    /// <summary>
    /// The nested using blocks dispose the three subjects; subscriptions handed out by Subscribe
    /// are not disposed here.
    /// </summary>
    public void Dispose()
    {
        using (this.makes)
        using (this.skips)
        using (this.hangUps)
        {
        }
    }

    /// <summary>
    /// Switch follows whichever inner stream arrived last, so a skip abandons the location work.
    /// The predicate form of TakeUntil also emits the matching terminal event; without it the merge
    /// with skips would never complete, and Concat would never reach CallPhase.
    /// </summary>
    private IObservable<CallCommand.Event> LocationPhase(PhoneNumber phoneNumber) =>
        Observable
            .Merge(
                this.SkipCase(),
                this.LocationCase(phoneNumber))
            .Switch()
            .TakeUntil(x => x is null || x.IsSkipped || x.IsLocationSendSucceeded || x.IsLocationAcquisitionFailed || x.IsLocationSendFailed);

    /// <summary>
    /// Emits no events, and errors or cancellation are swallowed, so a failed dial still lets
    /// Cleared follow.
    /// </summary>
    private static IObservable<CallCommand.Event> CallPhase() =>
        Observable
            .FromAsync(async cancellationToken =>
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    if (PhoneDialer.IsSupported)
                    {
                        PhoneDialer.Open("112");
                    }
                });
                // Keeps the phase alive for three seconds after the dialer opens before the
                // sequence completes.
                await Task.Delay(TimeSpan.FromSeconds(3), cancellationToken);
            })
            .IgnoreElements<System.Reactive.Unit, CallCommand.Event>(Hint.Of<CallCommand.Event>())
            .Catch<CallCommand.Event, Exception>(_ =>
                Observable.Empty<CallCommand.Event>());

    /// <summary>
    /// Each skip becomes a one-element inner stream holding a Skipped event stamped with the time
    /// of the skip.
    /// </summary>
    private IObservable<IObservable<CallCommand.Event>> SkipCase() =>
        this.skips.Timestamp().Select(timestamped =>
            Observable.Return<CallCommand.Event>(CallCommand.Event.NewSkipped(new CallCommand.SkippedEvent(timestamped.Timestamp))));

    /// <summary>
    /// Produces a single inner stream. Any failure, including a null location, becomes one
    /// LocationAcquisitionFailed event instead of an error.
    /// </summary>
    private IObservable<IObservable<CallCommand.Event>> LocationCase(PhoneNumber phoneNumber) =>
        Observable
            .FromAsync<IObservable<CallCommand.Event>>(async cancellationToken =>
            {
                var georequest = new GeolocationRequest(GeolocationAccuracy.Best);
                var locationTask = GeolocationSensor.GetLocationAsync(georequest, cancellationToken);
                // The lookup starts before the delay, so both run in parallel: a fix found in 0.5
                // s is still reported at about 2 s, and one taking 5 s is reported at 5 s.
                await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                var location =
                    await locationTask ??
                        throw new NullReferenceException("GeolocationSensor returned a null location.");
                var acquiredGeolocation = new AcquiredGeolocation(
                    new GarteNex.Shared.Geolocation(location.Latitude, location.Longitude),
                    ValueOption.OfNullable(location.Accuracy));
                var callLocationBody = new CallLocationBody(acquiredGeolocation);
                // The acquisition success event comes first, then the send result.
                return
                    LocationSendPart(phoneNumber, callLocationBody)
                        .StartWith(CallCommand.Event.NewLocationAcquisitionSucceeded(new CallCommand.LocationAcquisitionSucceededEvent(
                            acquiredGeolocation,
                            DateTimeOffset.UtcNow)));
            })
            .Catch<IObservable<CallCommand.Event>, Exception>(_ =>
                Observable.Return(
                    Observable.Return<CallCommand.Event>(CallCommand.Event.NewLocationAcquisitionFailed(new CallCommand.LocationAcquisitionFailedEvent(
                        CallCommand.LocationAcquisitionError.LocationAcquisitionError,
                        DateTimeOffset.UtcNow)))));

    private IObservable<CallCommand.Event> LocationSendPart(PhoneNumber phoneNumber, CallLocationBody callLocationBody) =>
        Observable
            .FromAsync<CallCommand.Event>(async cancellationToken =>
            {
                var sendLocationTask = this.SendLocation(phoneNumber, callLocationBody, cancellationToken);
                // As with acquisition, the send result takes at least two seconds; a send error
                // becomes LocationSendFailed.
                await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                await sendLocationTask;
                return CallCommand.Event.NewLocationSendSucceeded(new CallCommand.LocationSendSucceededEvent(DateTimeOffset.UtcNow));
            })
            .Catch<CallCommand.Event, Exception>(_ =>
                Observable.Return<CallCommand.Event>(CallCommand.Event.NewLocationSendFailed(new CallCommand.LocationSendFailedEvent(
                    CallCommand.LocationSendError.LocationSendError,
                    DateTimeOffset.UtcNow))));

    /// <summary>
    /// Waits for the first hub connection, then calls a hub method that returns no result.
    /// </summary>
    private async Task SendLocation(PhoneNumber phoneNumber, CallLocationBody callLocationBody, CancellationToken cancellationToken) =>
        await (await this.appHubConnections.FirstAsync().ToTask(cancellationToken)).InvokeAsync(
            "SendAudioCallLocation", phoneNumber, callLocationBody, cancellationToken);
}
