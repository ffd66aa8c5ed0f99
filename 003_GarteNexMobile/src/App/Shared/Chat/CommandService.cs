/*
 * Sends chat text, address keys and the device location to the server through the first hub
 * connection available, and marks online messages as read. Each send checks network access and
 * then invokes a named hub method. If that fails, it asks the user on the main thread whether to
 * compose an SMS to 112 with the same data, then rethrows. Location sending reads the sensor
 * first; sensor or permission failures offer to open settings instead.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Networking;
using GarteNex.Mobile.App.Shared.MainPage;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.MauiBlazor;
using static GarteNex.Shared.OnlineMessage;
using GarteNex.T.OnlineMessage;
using GarteNex.Shared;
using static GarteNex.Shared.MobileUser;
using static GarteNex.Shared.Initiator;
using GarteNex.Mobile.App.Client.Resources;
using Resource = GarteNex.Mobile.App.Client.Resources.Resource;
using Microsoft.Maui.Devices.Sensors;

namespace GarteNex.Mobile.App.Shared.Chat;

sealed class CommandService(AppHubConnections appHubConnections, GarteNex.Mobile.MauiBlazor.MainPage mainPage, IOpenLocationSettings openLocationSettings): ICommandService {
    readonly AppHubConnections appHubConnections = appHubConnections;
    readonly GarteNex.Mobile.MauiBlazor.MainPage mainPage = mainPage;
    readonly IOpenLocationSettings openLocationSettings = openLocationSettings;
    /// <summary>
    /// Shared by every instance; it is the platform's default geolocation implementation.
    /// </summary>
    static readonly IGeolocation GeolocationSensor = Microsoft.Maui.Devices.Sensors.Geolocation.Default;

    public async Task<SendMessageCommandResponse> SendMessage(GarteNex.Shared.Initiator.Key from, string body, CancellationToken cancellationToken) {
        try {
            // With no network this fails fast, so the catch below offers the SMS route instead of
            // waiting on the hub.
            if (Connectivity.Current.NetworkAccess == NetworkAccess.None) {
                throw new Exception("No internet access.");
            }

            // Awaits the first connection the hub-connection stream yields; the token is not
            // passed here, so only the invoke itself can be cancelled.
            var appHubConnection = await appHubConnections.FirstAsync();
            var response = await appHubConnection.InvokeAsync<SendMessageCommandResponse>("SendMessage", from, body, cancellationToken).ConfigureAwait(false);

            return response;
        }
        catch {
            // need to be connected. if internet is capable try to contact server with any means.
            await MainThread.InvokeOnMainThreadAsync(async () => {
                // DisplayAlert returns true for the yes button; no leaves the SMS unsent and only
                // the rethrow below runs.
                if (await mainPage.DisplayAlert(Resource.attention, Resource.sendDataSMS, Resource.yes, Resource.no)) {
                    // Requests SMS permission only when it is not already granted; if the request
                    // is refused, the lambda returns and no message is composed.
                    if ((await Permissions.CheckStatusAsync<Permissions.Sms>()) != PermissionStatus.Granted)
                        if ((await Permissions.RequestAsync<Permissions.Sms>()) != PermissionStatus.Granted)
                            return;

                    var message = new SmsMessage(body, "112");
                    // ComposeAsync opens the system SMS composer with the text filled in; the user
                    // still has to send it.
                    await Sms.ComposeAsync(message);
                }
            });

            // Rethrows the original exception, including cancellation, whether or not an SMS was
            // composed.
            throw;
        }
    }

    public async Task<SendAddressCommandResponse> SendAddress(GarteNex.Shared.Initiator.Key from, AddressKey addressKey, CancellationToken cancellationToken) {
        try {
            if (Connectivity.Current.NetworkAccess == NetworkAccess.None) {
                throw new Exception("No internet access.");
            }

            var appHubConnection = await appHubConnections.FirstAsync();
            var response = await appHubConnection.InvokeAsync<SendAddressCommandResponse>("SendAddress", from, addressKey, cancellationToken).ConfigureAwait(false);

            return response;
        }
        catch {
            // need to be connected. if internet is capable try to contact server with any means.
            await MainThread.InvokeOnMainThreadAsync(async () => {
                if (await mainPage.DisplayAlert(Resource.attention, Resource.sendDataSMS, Resource.yes, Resource.no)) {
                    if ((await Permissions.CheckStatusAsync<Permissions.Sms>()) != PermissionStatus.Granted)
                        if ((await Permissions.RequestAsync<Permissions.Sms>()) != PermissionStatus.Granted)
                            return;

                    // The address key goes into the SMS through its string form.
                    var message = new SmsMessage($"{addressKey}", "112");
                    await Sms.ComposeAsync(message);
                }
            });

            throw;
        }
    }

    public async Task<SendCurrentLocationCommandResponse> SendLocation(PhoneNumber phoneNumber, CancellationToken cancellationToken) {
        try {
            var request = new GeolocationRequest(GeolocationAccuracy.Best);
            var locationTask = GeolocationSensor.GetLocationAsync(request, cancellationToken);

            // The location request is already running while this two-second delay runs, so the
            // call takes at least two seconds; cancelling during the delay throws before the
            // location is read.
            await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);

            var location = await locationTask;

            // A null reading is treated like disabled location services, so the outer
            // FeatureNotEnabledException handler offers the service settings.
            if (location is null)
                throw new FeatureNotEnabledException("GeolocationSensor returned a null location.");

            // Accuracy is nullable on the platform type; OfNullable maps a missing value to
            // ValueNone.
            var acquiredGeolocation = new AcquiredGeolocation(new(location.Latitude, location.Longitude), ValueOption.OfNullable(location.Accuracy));
            var locationBody = new LocationBody(acquiredGeolocation);

            // Unlike SendMessage, this wait for a hub connection honours the token.
            var appHubConnection = await appHubConnections.FirstAsync().ToTask(cancellationToken);

            try {
                // The network check sits inside the inner try, so no network leads to the SMS
                // offer, while sensor failures above do not.
                if (Connectivity.Current.NetworkAccess == NetworkAccess.None) {
                    throw new Exception("No internet access.");
                }

                return await appHubConnection.InvokeAsync<SendCurrentLocationCommandResponse>("SendLocationBody", phoneNumber, locationBody, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Threading.Tasks.TaskCanceledException) {
                throw;
            }
            catch (OperationCanceledException) {
                throw;
            }
            catch {
                // need to be connected. if internet is capable try to contact server with any means.
                await MainThread.InvokeOnMainThreadAsync(async () => {
                    if (await mainPage.DisplayAlert(Resource.attention, Resource.sendDataSMS, Resource.yes, Resource.no)) {
                        if ((await Permissions.CheckStatusAsync<Permissions.Sms>()) != PermissionStatus.Granted)
                            if ((await Permissions.RequestAsync<Permissions.Sms>()) != PermissionStatus.Granted)
                                return;

                        // Only latitude, longitude and accuracy come from the reading; altitude,
                        // provider and type are fixed text, and accuracy prints in its option
                        // form.
                        var message = new SmsMessage($"Latitude: {locationBody.AcquiredGeolocation.Geolocation.Latitude}\nLongitude: {locationBody.AcquiredGeolocation.Geolocation.Longitude}\nAltitude: ---\nAccuracy: {locationBody.AcquiredGeolocation.Accuracy}\nProvider: Unknown\nType: Sos", "112");

                        await Sms.ComposeAsync(message);
                    }
                });

                throw;
            }
        }
        catch (FeatureNotEnabledException) {
            if (await mainPage.DisplayAlert(Resource.notAllowLocationTitle, Resource.notAllowLocationSOS, Resource.yes, Resource.no)) {
                openLocationSettings.OpenServiceSettings();
            }
            throw;
        }
        catch (PermissionException) {
            if (await mainPage.DisplayAlert(Resource.notAllowLocationTitle, Resource.notAllowLocationSOS, Resource.yes, Resource.no)) {
                openLocationSettings.OpenSettings();
            }

            throw;
        }
    }

    /// <summary>
    /// Tells the server that the message with this key was read; it has no network check or SMS
    /// fallback, so any failure goes straight to the caller.
    /// </summary>
    public async Task Read(GarteNex.Shared.OnlineMessage.Key key, CancellationToken cancellationToken) {
        var appHubConnection = await appHubConnections.FirstAsync().ToTask(cancellationToken);
        await appHubConnection.InvokeAsync("TOnlineMessageRead", key, cancellationToken);
    }
}
