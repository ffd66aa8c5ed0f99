// Stand-in for Microsoft.Maui.Networking.Connectivity (.NET MAUI Essentials): the internet is on unless
// GARTENEX_NETWORK is "off" (StandIn/DeviceSettings.cs).
using StandIn;

namespace Microsoft.Maui.Networking;

public static class Connectivity
{
    public static IConnectivity Current { get; } = new SettingConnectivity();

    private sealed class SettingConnectivity : IConnectivity
    {
        public NetworkAccess NetworkAccess => DeviceSettings.IsNetworkOn ? NetworkAccess.Internet : NetworkAccess.None;
    }
}
