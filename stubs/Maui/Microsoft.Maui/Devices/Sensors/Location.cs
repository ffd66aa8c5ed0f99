// Stand-in for Microsoft.Maui.Devices.Sensors.Location (.NET MAUI Essentials): a position, with its
// accuracy in metres when known.
namespace Microsoft.Maui.Devices.Sensors;

public class Location
{
    internal Location(double latitude, double longitude, double? accuracy)
    {
        Latitude = latitude;
        Longitude = longitude;
        Accuracy = accuracy;
    }

    public double Latitude { get; }

    public double Longitude { get; }

    public double? Accuracy { get; }
}
