// Stand-in for Android.App.PendingIntent (Android): the intent a tapped notification would start.
using Android.Content;

namespace Android.App;

public sealed class PendingIntent
{
    private PendingIntent(Intent intent)
    {
        Intent = intent;
    }

    internal Intent Intent { get; }

    public static PendingIntent? GetActivity(Context? context, int requestCode, Intent intent, PendingIntentFlags flags) => new(intent);
}
