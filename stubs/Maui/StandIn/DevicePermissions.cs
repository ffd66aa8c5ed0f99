// Stand-in: the permissions that the app holds on the stand-in device. The user allows every one that
// the app asks for.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace StandIn;

internal static class DevicePermissions
{
    private static readonly ConcurrentDictionary<string, bool> granted = new();

    public static void Grant(IEnumerable<string> permissions)
    {
        foreach (var permission in permissions)
        {
            granted[permission] = true;
        }
    }

    public static bool IsGranted(string permission) => granted.ContainsKey(permission);
}
