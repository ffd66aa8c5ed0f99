// Stand-in for Android.App.NotificationChannel (Android): notifications are printed whatever their channel.
namespace Android.App;

public sealed class NotificationChannel
{
    public NotificationChannel(string id, string name, NotificationImportance importance)
    {
    }
}
