// Stand-in for Android.App.NotificationImportance (Android).
namespace Android.App;

public enum NotificationImportance
{
    Max = 5
}
