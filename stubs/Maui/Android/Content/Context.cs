// Stand-in for Android.Content.Context (Android): system services and starting activities, such as the
// settings screens, which are printed.
using Android.App;
using StandIn;

namespace Android.Content;

public abstract class Context : Java.Lang.Object
{
    public const string NotificationService = "notification";

    private static readonly NotificationManager notificationManager = new();

    public Java.Lang.Object? GetSystemService(string name) =>
        name == NotificationService ? notificationManager : null;

    public void StartActivity(Intent? intent)
    {
        DeviceOutput.Print("activity", $"opens {intent?.Action}");
    }
}
