// Stand-in for AndroidX.Core.App.NotificationManagerCompat (AndroidX): notifications are printed when
// posted and when cancelled.
using Android.App;
using Android.Content;
using StandIn;

namespace AndroidX.Core.App;

public sealed class NotificationManagerCompat
{
    private static readonly NotificationManagerCompat instance = new();

    private NotificationManagerCompat()
    {
    }

    public static NotificationManagerCompat From(Context context) => instance;

    public void Notify(string? tag, int id, Notification notification)
    {
        var tap = notification.ContentIntent?.Intent.Action is { } action ? $" (a tap opens the app with {action})" : "";
        DeviceOutput.Print("notification", $"{tag}/{id}: {notification.Title}: {notification.Text}{tap}");
    }

    public void Cancel(string? tag, int id)
    {
        DeviceOutput.Print("notification", $"{tag}/{id} removed");
    }
}
