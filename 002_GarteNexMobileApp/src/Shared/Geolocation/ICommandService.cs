using System.Threading;
using System.Threading.Tasks;

namespace GarteNex.Mobile.App.Shared.Geolocation;

/// <summary>
/// Reads the location of the device.
/// </summary>
public interface ICommandService
{
    Task<GetCommand.Response> Get(GetCommand.Request request, CancellationToken cancellationToken);
}
