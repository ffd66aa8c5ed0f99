/*
 * Keeps Android chat notifications in step with the latest bundle of chat messages delivered by
 * Firebase push, and forwards refreshed push tokens to the app's NotificationTokens service. Each
 * push carrying a serialized bundle is deserialized and handled on a background task. A one-slot
 * semaphore makes bundles apply one at a time. The last applied bundle is kept in preferences, and
 * a newer bundle is compared with it key by key: changed messages are re-posted, dropped ones are
 * cancelled, and new ones are posted newest first.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using AndroidX.Core.App;
using Firebase.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Storage;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.ChatNotificationBundle;
using GarteNex.Mobile.MauiBlazor.Shared;
using GarteNex.Platform.Serialization;
using GarteNex.Shared;
using static GarteNex.Shared.OnlineMessage;

namespace GarteNex.Mobile.MauiBlazor.Services;

[Service(Exported = true)]
[IntentFilter(["com.google.firebase.MESSAGING_EVENT"])]
public sealed class ChatFirebaseMessagingService : FirebaseMessagingService
{
    public override void OnNewToken(string token)
    {
        base.OnNewToken(token);
        // Pushes the refreshed token into the NotificationTokens stream so that its subscribers
        // see the new value.
        MauiApplication.Current.Services.GetRequiredService<NotificationTokens>()
            .OnNext(MobileUserSession.Token.NewAndroid(token));
    }

    public override void OnMessageReceived(RemoteMessage message)
    {
        // Any exception, such as malformed JSON, is swallowed, so a bad payload just produces no
        // notification.
        try
        {
            if (!message.Data.TryGetValue("chatNotificationBundle", out var serializedBundle))
            {
                return;
            }
            var bundle = JsonSerializer.Deserialize<ChatNotificationBundle>(serializedBundle, JsonHelper.Options);
            // The work moves off the callback thread. With CancellationToken.None, the semaphore
            // wait is never cancelled.
            Task.Run(() => OnMessageReceived(bundle, CancellationToken.None));
        }
        catch
        {
        }
    }

    private async Task OnMessageReceived(ChatNotificationBundle bundle, CancellationToken cancellationToken)
    {
        // Serializes the load–compare–save sequence so that two bundles arriving together cannot
        // both diff against the same saved bundle.
        await semaphoreSlim.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var savedBundle = LoadBundle();
            // A bundle whose Time equals or precedes the saved one is ignored, so duplicate or
            // out-of-order pushes change nothing.
            if (bundle.Time <= savedBundle.Time)
            {
                return;
            }
            var notificationManager = NotificationManagerCompat.From(this);
            // Starts as a copy of all new keys; each key also present in the saved bundle is
            // removed, which leaves only the new keys.
            var remainingMessages = bundle.Messages.ToDictionary(pair => pair.Key, pair => pair.Value);
            foreach (var (key, message) in savedBundle.Messages)
            {
                if (bundle.Messages.TryGetValue(key, out var newMessage))
                {
                    if (!Equals(message, newMessage))
                    {
                        UpdateNotification(notificationManager, key, newMessage);
                    }
                    remainingMessages.Remove(key);
                }
                else
                {
                    RemoveNotification(notificationManager, key);
                }
            }
            // Posts the new messages with the latest Time first.
            foreach (var (key, message) in remainingMessages.OrderByDescending(pair => pair.Value.Time))
            {
                AddNotification(notificationManager, key, message);
            }
            // Saved only after every notification call has returned. If one throws, the old bundle
            // stays and finally still releases the semaphore.
            SaveBundle(bundle);
        }
        finally
        {
            semaphoreSlim.Release();
        }
    }

    /// <summary>
    /// One tag per key: a key whose Item is 42 yields "ChatNotification-42".
    /// </summary>
    private static string TagOfKey(Key key) => $"{NotificationTagPrefix}-{key.Item}";

    private void AddNotification(NotificationManagerCompat notificationManager, Key key, ChatNotificationMessage message)
    {
        var tag = TagOfKey(key);
        // ClearTop and SingleTop bring an already running MainActivity forward with the "Chat"
        // action instead of stacking a new instance.
        var intent = new Android.Content.Intent(this, typeof(MainActivity));
        intent.AddFlags(Android.Content.ActivityFlags.ClearTop | Android.Content.ActivityFlags.SingleTop);
        intent.SetAction("Chat");
        var intentFlags = Android.App.PendingIntentFlags.UpdateCurrent | Android.App.PendingIntentFlags.Immutable;
        // A random request code keeps each notification's PendingIntent separate, so UpdateCurrent
        // does not overwrite another notification's intent.
        var pendingIntent = Android.App.PendingIntent.GetActivity(this, Random.Shared.Next(), intent, intentFlags);
        var i = new NotificationCompat.Builder(this, "Chat")
            .SetContentIntent(pendingIntent)
            .SetContentTitle("Chat")
            .SetContentText(message.Text)
            .SetSmallIcon(Resource.Drawable.appiconmonochrome)
            .SetPriority(NotificationCompat.PriorityMax)
            .SetGroup(tag)
            .Build();
        // The tag together with id 0 identifies the notification. Posting the same tag again
        // replaces the existing one.
        notificationManager.Notify(tag, 0, i);
    }

    private void UpdateNotification(NotificationManagerCompat notificationManager, Key key, ChatNotificationMessage message)
    {
        // Re-posting under the same tag replaces the shown notification.
        AddNotification(notificationManager, key, message);
    }

    private void RemoveNotification(NotificationManagerCompat notificationManager, Key key)
    {
        var tag = TagOfKey(key);
        notificationManager.Cancel(tag, 0);
    }

    ChatNotificationBundle LoadBundle()
    {
        try
        {
            // A missing or empty preference, and any read or parse failure, yield the empty
            // bundle, so every incoming message counts as new.
            var serializedBundle = preferences.Get(PreferencesKey, string.Empty);
            if (string.IsNullOrEmpty(serializedBundle))
            {
                return ChatNotificationBundleModule.empty;
            }
            return JsonSerializer.Deserialize<ChatNotificationBundle>(serializedBundle, JsonHelper.Options);
        }
        catch (Exception)
        {
            return ChatNotificationBundleModule.empty;
        }
    }

    void SaveBundle(ChatNotificationBundle bundle)
    {
        var serialized = JsonSerializer.Serialize(bundle, JsonHelper.Options);
        preferences.Set(PreferencesKey, serialized);
    }

    private const string PreferencesKey = "ChatNotificationBundle";

    private const string NotificationTagPrefix = "ChatNotification";

    private readonly IPreferences preferences = Preferences.Default;

    private readonly SemaphoreSlim semaphoreSlim = new(1, 1);
}
