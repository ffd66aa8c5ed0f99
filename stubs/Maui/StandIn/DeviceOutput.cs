// Stand-in: what the device would show or do (alerts, SMS, dialling, notifications, settings screens)
// is printed on the console.
using System;

namespace StandIn;

internal static class DeviceOutput
{
    private static readonly object gate = new();

    public static void Print(string area, string text)
    {
        lock (gate)
        {
            Console.WriteLine($"[{area}] {text}");
        }
    }
}
