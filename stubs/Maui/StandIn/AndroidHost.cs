// Stand-in: what Android does to start an app, for the launcher: it starts the app's Application, then
// an activity with its launch intent; the activity's web view is then served for a browser.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Microsoft.Extensions.Hosting;
using Microsoft.Maui;

namespace StandIn;

public static class AndroidHost
{
    /// <summary>
    /// Starts the app's Application, as Android does when the app's process starts.
    /// </summary>
    public static void StartApplication(Application application)
    {
        application.Start();
    }

    /// <summary>
    /// Creates the activity with its launch intent, as Android does, and returns the address at which a
    /// browser shows its web view, or null when it shows none.
    /// </summary>
    public static Uri? StartActivity(Activity activity, Intent intent)
    {
        activity.Intent = intent;
        activity.OnCreate(null);
        return (activity as MauiAppCompatActivity)?.ContentHandler?.PlatformView.Url;
    }

    /// <summary>
    /// Runs until the process is stopped (Ctrl+C), then stops serving the web view.
    /// </summary>
    public static Task WaitForShutdownAsync() =>
        MauiApplication.Current.App.Web.WaitForShutdownAsync();
}
