// Stand-in for Microsoft.Maui.ApplicationModel.Communication.PhoneDialer (.NET MAUI Essentials): the
// number the dialler would open with is printed.
using StandIn;

namespace Microsoft.Maui.ApplicationModel.Communication;

public static class PhoneDialer
{
    public static bool IsSupported => true;

    public static void Open(string number)
    {
        DeviceOutput.Print("dialler", $"calls {number}");
    }
}
