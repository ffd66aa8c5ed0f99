// Stand-in for Android.App.NotificationManager (Android): notifications are printed whatever their
// channel, so a channel needs nothing kept.
namespace Android.App;

public sealed class NotificationManager : Java.Lang.Object
{
    internal NotificationManager()
    {
    }

    public void CreateNotificationChannel(NotificationChannel channel)
    {
    }
}
