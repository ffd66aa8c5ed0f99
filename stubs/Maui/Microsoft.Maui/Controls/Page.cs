// Stand-in for Microsoft.Maui.Controls.Page (.NET MAUI): an alert is printed and answered at once with
// its accept button, or its cancel button when GARTENEX_ALERT_ANSWER says so (StandIn/DeviceSettings.cs).
using System.Threading.Tasks;
using StandIn;

namespace Microsoft.Maui.Controls;

public class Page
{
    public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
    {
        var accepted = DeviceSettings.AlertsAccept;
        DeviceOutput.Print("alert", $"{title}: {message} [{accept} / {cancel}] -> {(accepted ? accept : cancel)}");
        return Task.FromResult(accepted);
    }
}
