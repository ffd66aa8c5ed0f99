/*
 * Android entry activity for the app. It sends an intent whose action is "Chat" into the shared
 * launch-location stack, creates the notification channel and asks for runtime permissions.
 * CheckIntent runs both on first creation and when the running activity receives a new intent, so
 * such an intent is handled either way. The listed configuration changes do not recreate the
 * activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Core;

using GarteNex.Mobile.App.Shared;

using Microsoft.Extensions.Logging;

namespace GarteNex.Mobile.MauiBlazor;

[Activity(
    Theme = "@style/Maui.SplashTheme",
    MainLauncher = true,
    ConfigurationChanges =
        ConfigChanges.ScreenSize |
        ConfigChanges.Orientation |
        ConfigChanges.UiMode |
        ConfigChanges.ScreenLayout |
        ConfigChanges.SmallestScreenSize |
        ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
    protected override void OnCreate(Android.OS.Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        CheckIntent(Intent);
        CreateNotificationChannel();
        RequestPermissions(
            new[]
            {
                Android.Manifest.Permission.RecordAudio,
                Android.Manifest.Permission.Camera,
                Android.Manifest.Permission.UseSip,
                Android.Manifest.Permission.PostNotifications
            }, 0);
    }

    protected override void OnNewIntent(Intent? intent)
    {
        base.OnNewIntent(intent);
        CheckIntent(intent);
    }

    void CheckIntent(Intent? nullableIntent)
    {
        // Only an intent whose action is exactly "Chat" pushes a location; a null intent or any
        // other action leaves the stack untouched.
        if (nullableIntent is { } intent && intent.Action is "Chat")
        {
            var launchLocations = MauiApplication.Current.Services.GetRequiredService<LaunchLocations>();
            // Targets the main page with the Chat action, wrapped as an F# ValueSome because the
            // shared location type takes an F# value option.
            launchLocations.Push(new Location(PageLocation.MainPage, FSharpValueOption<ActionsLocation>.NewValueSome(ActionsLocation.Chat)));
        }
    }

    void CreateNotificationChannel()
    {
        // Notification channels exist only from Android 8 (API 26); on earlier versions this step
        // is skipped.
        if (OperatingSystem.IsOSPlatformVersionAtLeast("android", 26, 0))
        {
            var channel = new NotificationChannel(
                "Chat", 
                "Cad Phone Push Notifications", 
                NotificationImportance.Max);

            // GetSystemService may return null, in which case the conditional call skips creating
            // the channel.
            var manager = (NotificationManager?)GetSystemService(NotificationService);
            manager?.CreateNotificationChannel(channel);
        }
    }
}
