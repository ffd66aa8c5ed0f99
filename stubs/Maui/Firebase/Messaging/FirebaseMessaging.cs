// Stand-in for Firebase.Messaging.FirebaseMessaging (Firebase Cloud Messaging): the push token is
// GARTENEX_PUSH_TOKEN (StandIn/DeviceSettings.cs); with none set, fetching the token fails.
using StandIn;

namespace Firebase.Messaging;

public sealed class FirebaseMessaging
{
    private FirebaseMessaging()
    {
    }

    public static FirebaseMessaging Instance { get; } = new();

    public Android.Gms.Tasks.Task GetToken() =>
        DeviceSettings.PushToken is { } token
            ? Android.Gms.Tasks.Task.FromResult(new Java.Lang.String(token))
            : Android.Gms.Tasks.Task.FromException(new Java.Lang.Exception("SERVICE_NOT_AVAILABLE: no push token is set."));
}
