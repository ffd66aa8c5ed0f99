/*
 * Runs an SOS flow as a stream of SosCommand.Event values. Start asks the user to confirm. A
 * confirmed phone number enters the starts subject, and each one becomes a sequence: Started, then
 * a location attempt, then a hub send or an SMS fallback and a redirect to the chat page, ending
 * with Cleared. Cancel cuts the running sequence short through the cancels subject. Subscribers
 * receive events only, never errors from location or sending, because both parts turn failures
 * into events or an empty result.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Fills;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.MainPage;
using System.Diagnostics.CodeAnalysis;
using GarteNex.Mobile.App.Client.Resources;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Essentials;
using Microsoft.Maui.ApplicationModel;
using GarteNex.T.OnlineMessage;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui.ApplicationModel.Communication;

namespace GarteNex.Mobile.App.Shared.MainPage
{
    sealed class SosCommandService : ISosCommandService
    {
        static readonly IGeolocation GeolocationSensor = Microsoft.Maui.Devices.Sensors.Geolocation.Default;
        readonly AppHubConnections appHubConnections;
        readonly GarteNex.Mobile.MauiBlazor.MainPage mainPage;
        readonly IOpenLocationSettings openLocationSettings;
        readonly MvuApp.IInfrastructure infrastructure;

        readonly Subject<PhoneNumber> starts = new();
        readonly Subject<Microsoft.FSharp.Core.Unit> cancels = new();
        readonly IObservable<SosCommand.Event> observable;


        public SosCommandService(AppHubConnections appHubConnections, GarteNex.Mobile.MauiBlazor.MainPage mainPage, IOpenLocationSettings openLocationSettings, MvuApp.IInfrastructure infrastructure)
        {
            this.appHubConnections = appHubConnections;
            this.mainPage = mainPage;
            this.openLocationSettings = openLocationSettings;
            this.infrastructure = infrastructure;

            // Each confirmed start produces one inner sequence, and Select hands the service in as
            // e. The sequence is Started with the push time, then the location events, and Cleared
            // comes last whether it finished or was cut by Cancel. A cancelled run yields just
            // Started then Cleared. Exhaust flattens these inner sequences into one stream.
            this.observable =
                starts.Timestamp()
                .Select(this, (e, timestamped) =>
                    Observable.Concat(
                        Observable.Return(SosCommand.Event.NewStarted(new SosCommand.StartedEvent(timestamped.Timestamp))),
                        e.LocationAcquisitionPart(timestamped.Value))
                    .TakeUntil(e.cancels)
                    .Append(SosCommand.Event.Cleared))
                .Exhaust();
        }


        public void Start(PhoneNumber phoneNumber)
        
        {

            MainThread.InvokeOnMainThreadAsync(async () => {
                // The SOS only proceeds after the user confirms this dialog. Declining pushes
                // nothing, so no events appear.
                var isConfirmed = await mainPage.DisplayAlert(Resource.attention, Resource.sosWall, Resource.yes, Resource.no);
                if (!isConfirmed) 
                return;
                starts.OnNext(phoneNumber);
            });
            
            
            
        }

        /// <summary>
        /// A Cancel only affects a run already subscribed to cancels through TakeUntil. A Cancel
        /// with no run active is not remembered. Unsubscribing also cancels the pending location
        /// and send tokens.
        /// </summary>
        public void Cancel() =>
            cancels.OnNext(default);


        /// <summary>
        /// Every subscriber gets its own copy of the chain on starts, so two subscribers would each
        /// acquire a location and send.
        /// </summary>
        public IDisposable Subscribe(IObserver<SosCommand.Event> observer) =>
            observable.Subscribe(observer);


        public void Dispose()
        {
            // Both subjects are disposed on return, cancels before starts.
            using (this.starts)
            using (this.cancels)
                return;
        }



        async Task SendSos(PhoneNumber phoneNumber, SosSignalBody signalBody, CancellationToken cancellationToken)
        {

                        // Waits for the first available hub connection, then invokes the server's
                        // "SendSos" method with the caller's token.
                        var hubConnection = await appHubConnections.FirstAsync();
                        await hubConnection.InvokeAsync("SendSos", phoneNumber, signalBody, cancellationToken);
            



        }



        /// <summary>
        /// FromAsync yields an inner observable and Switch flattens it. Any exception, including
        /// the rethrown location errors, becomes a single LocationAcquisitionFailed event.
        /// </summary>
        IObservable<SosCommand.Event> LocationAcquisitionPart(PhoneNumber phoneNumber) =>
            Observable.FromAsync(async cancellationToken =>
            {

                var request = new GeolocationRequest(GeolocationAccuracy.Best);


                try
                {
                    // The request starts before the delay, so the fix and the two-second wait run
                    // at the same time.
                    var locationTask = GeolocationSensor.GetLocationAsync(request, cancellationToken);


                    // Makes the acquisition phase last at least two seconds, even when a fix
                    // arrives sooner.
                    await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);


                    // A null fix is treated like disabled location services, so it reaches the
                    // FeatureNotEnabledException handler below.
                    var location = await locationTask
                            ?? throw new FeatureNotEnabledException("GeolocationSensor returned a null location.");

                        var geolocation = new GarteNex.Shared.AcquiredGeolocation(new GarteNex.Shared.Geolocation(location.Latitude, location.Longitude), Microsoft.FSharp.Core.ValueOption.OfNullable(location.Accuracy));
                        var signalBody = new SosSignalBody(geolocation);

                        // Emits LocationAcquisitionSucceeded first, then whatever the send part
                        // yields; that part never produces elements.
                        return Observable.StartWith(
                                LocationSendPart(phoneNumber, signalBody),
                                SosCommand.Event.NewLocationAcquisitionSucceeded(
                                new SosCommand.LocationAcquisitionSucceededEvent(geolocation, DateTimeOffset.UtcNow)));

                }
                catch (Microsoft.Maui.ApplicationModel.FeatureNotEnabledException)
                {
                    // Disabled services lead to the device location-service settings, while a
                    // denied permission below leads to the app settings.
                    var isConfirmed = await mainPage.DisplayAlert(Resource.notAllowLocationTitle, Resource.notAllowLocationSOS, Resource.yes, Resource.no);
                    if (isConfirmed)
                        openLocationSettings.OpenServiceSettings();
                    // Rethrowing lets the outer Catch report the failure as an event.
                    throw;
                }
                catch (Microsoft.Maui.ApplicationModel.PermissionException)
                {

                    var isConfirmed = await mainPage.DisplayAlert(Resource.notAllowLocationTitle, Resource.notAllowLocationSOS, Resource.yes, Resource.no);
                    if (isConfirmed)
                        openLocationSettings.OpenSettings();
                    throw;
                }


            })
            .Switch()
            .Catch((Exception e) => Observable.Return(
                SosCommand.Event.NewLocationAcquisitionFailed(
                    new (SosCommand.LocationAcquisitionError.LocationAcquisitionError, DateTimeOffset.UtcNow))));


        /// <summary>
        /// Sends the SOS, offers an SMS if sending fails, then redirects to the main page chat.
        /// IgnoreElements keeps only completion, and Catch turns any error into an empty sequence,
        /// which also skips the redirect.
        /// </summary>
        IObservable<SosCommand.Event> LocationSendPart(PhoneNumber phoneNumber, SosSignalBody signalBody) =>
        Observable.Concat(
        Observable.FromAsync(async cancellationToken => {

            var sendTask = SendSos(phoneNumber, signalBody, cancellationToken);
            var isSendFailed = false;
            try
            {
                // The send also runs for at least two seconds. Cancellation exceptions are
                // swallowed and do not count as failure.
                await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);
                await sendTask;
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            catch
            {
                // Any other error from the delay or the hub call marks the send as failed.
                isSendFailed = true;
            }

            if (isSendFailed)
                await MainThread.InvokeOnMainThreadAsync(async () => {

                    var isConfirmed = await mainPage.DisplayAlert(Resource.attention, Resource.sendDataSMS, Resource.yes, Resource.no);
                    if (isConfirmed){
                        // Altitude and provider are fixed text, and the coordinates come from the
                        // acquired fix.
                        var output = $"Latitude: {signalBody.AcquiredGeolocation.Geolocation.Latitude}\nLongitude: {signalBody.AcquiredGeolocation.Geolocation.Longitude}\nAltitude: ---\nAccuracy: {signalBody.AcquiredGeolocation.Accuracy}\nProvider: Unknown\nType: Sos";
                        var message = new SmsMessage(output, "112");
                        await Sms.ComposeAsync(message);
                    }
                });
        }),

        Observable.FromAsync(cancellationToken => infrastructure.RedirectToLocation(new Location(PageLocation.MainPage, Microsoft.FSharp.Core.FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.Chat)), cancellationToken)))
        .IgnoreElements(Hint.Of<SosCommand.Event>())
        .Catch((Exception _) => Observable.Empty<SosCommand.Event>());
    }
}
