/*
 * Reads the device location on the main thread with a default geolocation request and throws
 * FeatureNotEnabledException when the sensor returns null. It wraps latitude, longitude and
 * optional accuracy in a response; the incoming request is not consulted.
 */
using System.Threading.Tasks;
using System.Threading;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.ApplicationModel;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Geolocation
{
    sealed class CommandService : ICommandService
    {
        /// <summary>
        /// One request object with library default settings, shared by every call.
        /// </summary>
        static readonly GeolocationRequest GeolocationRequest = new();

        public Task<GetCommand.Response> Get(GetCommand.Request request, CancellationToken cancellationToken)
            => MainThread.InvokeOnMainThreadAsync(async () => {
                var @base = await Microsoft.Maui.Devices.Sensors.Geolocation.Default.GetLocationAsync(GeolocationRequest, cancellationToken)
                    ?? throw new FeatureNotEnabledException("Null location returned.");

                return new GetCommand.Response(new(
                    new(@base.Latitude, @base.Longitude),
                    ValueOption.OfNullable(@base.Accuracy)));
            });
    }
}
