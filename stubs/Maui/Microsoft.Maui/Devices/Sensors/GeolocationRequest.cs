// Stand-in for Microsoft.Maui.Devices.Sensors.GeolocationRequest (.NET MAUI Essentials): the location
// from the setting is the same at any accuracy.
namespace Microsoft.Maui.Devices.Sensors;

public class GeolocationRequest
{
    public GeolocationRequest()
    {
    }

    public GeolocationRequest(GeolocationAccuracy accuracy)
    {
        DesiredAccuracy = accuracy;
    }

    public GeolocationAccuracy DesiredAccuracy { get; set; }
}
