// Stand-in for Microsoft.Maui.ApplicationModel.Permissions (.NET MAUI Essentials): a permission is
// denied until the app asks for it; then the user allows it (StandIn/DevicePermissions.cs).
using System.Threading.Tasks;
using StandIn;

namespace Microsoft.Maui.ApplicationModel;

public static class Permissions
{
    public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
        where TPermission : BasePermission, new() =>
        Task.FromResult(DevicePermissions.IsGranted(new TPermission().Name) ? PermissionStatus.Granted : PermissionStatus.Denied);

    public static Task<PermissionStatus> RequestAsync<TPermission>()
        where TPermission : BasePermission, new()
    {
        var name = new TPermission().Name;
        DevicePermissions.Grant([name]);
        DeviceOutput.Print("permissions", $"allowed {name}");
        return Task.FromResult(PermissionStatus.Granted);
    }

    public abstract class BasePermission
    {
        internal abstract string Name { get; }
    }

    public class Sms : BasePermission
    {
        internal override string Name => "android.permission.SEND_SMS";
    }
}
