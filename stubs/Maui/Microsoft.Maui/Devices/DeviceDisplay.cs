// Stand-in for Microsoft.Maui.Devices.DeviceDisplay (.NET MAUI Essentials): keeping the screen on is
// printed when it changes.
using StandIn;

namespace Microsoft.Maui.Devices;

public static class DeviceDisplay
{
    private static bool keepScreenOn;

    public static bool KeepScreenOn
    {
        get => keepScreenOn;
        set
        {
            if (keepScreenOn != value)
            {
                keepScreenOn = value;
                DeviceOutput.Print("display", value ? "keeps the screen on" : "lets the screen turn off");
            }
        }
    }
}
