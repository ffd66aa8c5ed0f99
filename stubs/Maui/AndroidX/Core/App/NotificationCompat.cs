// Stand-in for AndroidX.Core.App.NotificationCompat (AndroidX): builds a notification; only what it
// shows (title, text, the intent of a tap) is kept, since notifications are printed.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App;

public class NotificationCompat
{
    public const int PriorityMax = 2;

    public class Builder
    {
        private string? title;
        private string? text;
        private PendingIntent? contentIntent;

        public Builder(Context context, string channelId)
        {
        }

        public Builder SetContentIntent(PendingIntent? intent)
        {
            contentIntent = intent;
            return this;
        }

        public Builder SetContentTitle(string? title)
        {
            this.title = title;
            return this;
        }

        public Builder SetContentText(string? text)
        {
            this.text = text;
            return this;
        }

        public Builder SetSmallIcon(int icon) => this;

        public Builder SetPriority(int pri) => this;

        public Builder SetGroup(string? groupKey) => this;

        public Notification Build() => new(title, text, contentIntent);
    }
}
