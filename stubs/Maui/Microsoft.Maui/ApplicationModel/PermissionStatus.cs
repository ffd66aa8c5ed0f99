// Stand-in for Microsoft.Maui.ApplicationModel.PermissionStatus (.NET MAUI Essentials).
namespace Microsoft.Maui.ApplicationModel;

public enum PermissionStatus
{
    Denied = 1,
    Granted = 3
}
