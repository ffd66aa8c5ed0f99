// Stand-in for Android.Provider.Settings (Android): the actions that open settings screens.
namespace Android.Provider;

public sealed class Settings
{
    public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
}
