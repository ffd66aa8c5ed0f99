// Stand-in for Microsoft.Maui.Networking.IConnectivity (.NET MAUI Essentials).
namespace Microsoft.Maui.Networking;

public interface IConnectivity
{
    NetworkAccess NetworkAccess { get; }
}
