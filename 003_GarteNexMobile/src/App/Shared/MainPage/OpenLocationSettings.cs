/*
 * Opens the Android location source settings screen from the application context. Both methods
 * start the same settings action, and NewTask is set because the activity is started from a
 * non-activity context.
 */
namespace GarteNex.Mobile.App.Shared.MainPage;

using Android.App;
using Android.Content;
using Android.Locations;
using GarteNex.Mobile.App.Shared.MainPage;
using System.Reactive;
using System.Reactive.Linq;

public sealed class OpenLocationSettings : IOpenLocationSettings
{
    public void OpenSettings()
    {
        var intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
        intent.SetFlags(ActivityFlags.NewTask);
        Application.Context.StartActivity(intent);
    }

    /// <summary>
    /// Launches the same settings screen as OpenSettings.
    /// </summary>
    public void OpenServiceSettings()
    {
        var intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
        intent.SetFlags(ActivityFlags.NewTask);
        Application.Context.StartActivity(intent);
    }
}
