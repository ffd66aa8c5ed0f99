// Stand-in for Firebase.Messaging.FirebaseMessagingService (Firebase Cloud Messaging): the service that
// receives new tokens and push messages; no push service reaches the stand-in device.
using Android.App;

namespace Firebase.Messaging;

public class FirebaseMessagingService : Service
{
    public virtual void OnNewToken(string token)
    {
    }

    public virtual void OnMessageReceived(RemoteMessage message)
    {
    }
}
