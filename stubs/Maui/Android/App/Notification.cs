// Stand-in for Android.App.Notification (Android): what a notification shows, printed when posted.
namespace Android.App;

public sealed class Notification
{
    internal Notification(string? title, string? text, PendingIntent? contentIntent)
    {
        Title = title;
        Text = text;
        ContentIntent = contentIntent;
    }

    internal string? Title { get; }

    internal string? Text { get; }

    internal PendingIntent? ContentIntent { get; }
}
