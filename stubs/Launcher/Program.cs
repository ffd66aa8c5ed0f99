// Stand-in for the Android host of the app: starts the app's MainApplication, as Android does when the
// app's process starts, then MainActivity with its launch intent, and prints the address at which a
// browser shows the app; the device takes pushes for its token (../Maui/StandIn/PushReceiver.cs). A line
// "tap" typed here taps the newest notification. It runs until stopped (Ctrl+C).
// Setting (environment variable):
//   GARTENEX_LAUNCH_ACTION  the action of the launch intent: unset, the launcher icon's
//                           (android.intent.action.MAIN); "Chat", a tapped chat notification's
// The stand-in device's own settings are listed in ../Maui/StandIn/DeviceSettings.cs.
using System;
using System.Threading;
using Android.Content;
using GarteNex.Mobile.MauiBlazor;
using StandIn;

var action = Environment.GetEnvironmentVariable("GARTENEX_LAUNCH_ACTION") is { Length: > 0 } value ? value : "android.intent.action.MAIN";

AndroidHost.StartApplication(new MainApplication());
PushReceiver.Start();
var activity = new MainActivity();
var address = AndroidHost.StartActivity(activity, new Intent(action));
Console.WriteLine($"The app opens in a browser at {address}");
Console.WriteLine("Type tap to tap the newest notification.");
new Thread(() =>
{
    while (Console.ReadLine() is { } line)
    {
        if (line.Trim() == "tap")
        {
            NotificationTap.TapNewest(activity);
        }
    }
}) { IsBackground = true }.Start();
await AndroidHost.WaitForShutdownAsync();
