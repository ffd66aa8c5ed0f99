// Stand-in for Microsoft.Maui.Devices.Sensors.Geolocation (.NET MAUI Essentials): the device's location
// is GARTENEX_LOCATION (StandIn/DeviceSettings.cs); none set, location is off.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using StandIn;

namespace Microsoft.Maui.Devices.Sensors;

public static class Geolocation
{
    public static IGeolocation Default { get; } = new SettingGeolocation();

    private sealed class SettingGeolocation : IGeolocation
    {
        /// <summary>
        /// As on a device, a failure is the returned task's, not the call's.
        /// </summary>
        public async Task<Location?> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();
            if (DeviceSettings.IsLocationDenied)
            {
                throw new PermissionException("LocationWhenInUse permission was not granted: Denied");
            }
            if (DeviceSettings.Location is not { } text)
            {
                throw new FeatureNotEnabledException("Location services are not enabled on device.");
            }
            var parts = text.Split(',', StringSplitOptions.TrimEntries);
            if (parts.Length is < 2 or > 3)
            {
                throw new FormatException($"GARTENEX_LOCATION is \"{text}\"; expected latitude,longitude[,accuracy].");
            }
            var latitude = double.Parse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            var longitude = double.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture);
            double? accuracy = parts.Length == 3 ? double.Parse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture) : null;
            // Never null here, unlike a device, where no fix in time gives null.
            return new Location(latitude, longitude, accuracy);
        }
    }
}
