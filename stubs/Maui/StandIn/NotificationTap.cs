// Stand-in: a tap on the newest notification still shown, for the launcher's console: its pending intent
// starts its activity as Android does, which, running, gets the intent through OnNewIntent.
using Android.App;
using AndroidX.Core.App;

namespace StandIn;

public static class NotificationTap
{
    /// <summary>
    /// Taps the newest notification on the running activity (the app's only one, which takes the tapped
    /// intent on top, as its single-top flag asks); with no notification shown, nothing is tapped.
    /// </summary>
    public static void TapNewest(Activity running)
    {
        if (NotificationManagerCompat.From(running).Newest is not { } notification)
        {
            DeviceOutput.Print("notification", "none to tap");
            return;
        }
        DeviceOutput.Print("notification", $"tapped: {notification.Title}: {notification.Text}");
        if (notification.ContentIntent is { } pendingIntent)
        {
            running.OnNewIntent(pendingIntent.Intent);
        }
    }
}
