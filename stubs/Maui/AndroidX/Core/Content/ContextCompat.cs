// Stand-in for AndroidX.Core.Content.ContextCompat (AndroidX): a permission is granted once the app has
// asked for it (StandIn/DevicePermissions.cs).
using Android.Content;
using Android.Content.PM;
using StandIn;

namespace AndroidX.Core.Content;

public static class ContextCompat
{
    public static Permission CheckSelfPermission(Context context, string permission) =>
        DevicePermissions.IsGranted(permission) ? Permission.Granted : Permission.Denied;
}
