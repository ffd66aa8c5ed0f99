// Stand-in for Microsoft.Maui.ApplicationModel.Communication.Sms (.NET MAUI Essentials): the message the
// SMS app would open with is printed.
using System.Threading.Tasks;
using StandIn;

namespace Microsoft.Maui.ApplicationModel.Communication;

public static class Sms
{
    public static Task ComposeAsync(SmsMessage? message)
    {
        DeviceOutput.Print("sms", $"to {string.Join(", ", message?.Recipients ?? [])}: {message?.Body}");
        return Task.CompletedTask;
    }
}
