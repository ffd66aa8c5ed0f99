// Stand-in for Microsoft.Maui.Devices.Sensors.IGeolocation (.NET MAUI Essentials).
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Maui.Devices.Sensors;

public interface IGeolocation
{
    Task<Location?> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken);
}
