// Stand-in: the settings of the stand-in device (Android, MAUI Essentials, Firebase, the web view),
// read from environment variables:
//   GARTENEX_PREFERENCES_DIR  folder of the preferences JSON files (default: <local app data>/GarteNex.Mobile.StandIn)
//   GARTENEX_LOCATION         the device's location as "latitude,longitude" or "latitude,longitude,accuracy"
//                             in metres, invariant culture; unset or empty: location is off; "denied": the
//                             location permission is refused
//   GARTENEX_ALERT_ANSWER     how alerts are answered: "accept" (default) or "cancel"
//   GARTENEX_NETWORK          "off": no network access; anything else or unset: the internet is on
//   GARTENEX_PUSH_TOKEN       the Firebase push token; unset or empty: no token
//   GARTENEX_PUSH_PORT        the port on 127.0.0.1 at which the device takes the pushes for its token (default 5292)
//   GARTENEX_WEBVIEW_PORT     the port on 127.0.0.1 at which the web view is served (default 5080; 0: any free port)
using System;
using System.Globalization;
using System.IO;

namespace StandIn;

internal static class DeviceSettings
{
    public static string PreferencesDirectory =>
        Value("GARTENEX_PREFERENCES_DIR") ??
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "GarteNex.Mobile.StandIn");

    /// <summary>
    /// The location text as set; null when location is off.
    /// </summary>
    public static string? Location => Value("GARTENEX_LOCATION");

    public static bool IsLocationDenied => string.Equals(Location, "denied", StringComparison.OrdinalIgnoreCase);

    public static bool AlertsAccept =>
        !string.Equals(Value("GARTENEX_ALERT_ANSWER"), "cancel", StringComparison.OrdinalIgnoreCase);

    public static bool IsNetworkOn =>
        !string.Equals(Value("GARTENEX_NETWORK"), "off", StringComparison.OrdinalIgnoreCase);

    public static string? PushToken => Value("GARTENEX_PUSH_TOKEN");

    public static int PushPort =>
        Value("GARTENEX_PUSH_PORT") is { } text
            ? int.Parse(text, NumberStyles.None, CultureInfo.InvariantCulture)
            : 5292;

    public static int WebViewPort =>
        Value("GARTENEX_WEBVIEW_PORT") is { } text
            ? int.Parse(text, NumberStyles.None, CultureInfo.InvariantCulture)
            : 5080;

    private static string? Value(string name) =>
        Environment.GetEnvironmentVariable(name) is { Length: > 0 } value ? value.Trim() : null;
}
