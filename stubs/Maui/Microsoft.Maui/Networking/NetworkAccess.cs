// Stand-in for Microsoft.Maui.Networking.NetworkAccess (.NET MAUI Essentials).
namespace Microsoft.Maui.Networking;

public enum NetworkAccess
{
    None = 1,
    Internet = 4
}
