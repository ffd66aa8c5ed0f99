// Stand-in for AndroidX.Core.App.NotificationManagerCompat (AndroidX): notifications are printed when
// posted and when cancelled; those still shown are kept, for a tap (StandIn/NotificationTap.cs).
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using StandIn;

namespace AndroidX.Core.App;

public sealed class NotificationManagerCompat
{
    private static readonly NotificationManagerCompat instance = new();

    private readonly List<(string? Tag, int Id, Notification Notification)> shown = new();

    private NotificationManagerCompat()
    {
    }

    public static NotificationManagerCompat From(Context context) => instance;

    /// <summary>
    /// The notification posted last of those still shown; null when none is.
    /// </summary>
    internal Notification? Newest
    {
        get
        {
            lock (shown)
            {
                return shown.LastOrDefault().Notification;
            }
        }
    }

    /// <summary>
    /// Posting again with the same tag and id replaces the notification.
    /// </summary>
    public void Notify(string? tag, int id, Notification notification)
    {
        lock (shown)
        {
            shown.RemoveAll(entry => entry.Tag == tag && entry.Id == id);
            shown.Add((tag, id, notification));
        }
        var tap = notification.ContentIntent?.Intent.Action is { } action ? $" (a tap opens the app with {action})" : "";
        DeviceOutput.Print("notification", $"{tag}/{id}: {notification.Title}: {notification.Text}{tap}");
    }

    public void Cancel(string? tag, int id)
    {
        lock (shown)
        {
            shown.RemoveAll(entry => entry.Tag == tag && entry.Id == id);
        }
        DeviceOutput.Print("notification", $"{tag}/{id} removed");
    }
}
