// Stand-in for Microsoft.Maui.Devices.Sensors.GeolocationAccuracy (.NET MAUI Essentials).
namespace Microsoft.Maui.Devices.Sensors;

public enum GeolocationAccuracy
{
    Default = 0,
    Best = 5
}
