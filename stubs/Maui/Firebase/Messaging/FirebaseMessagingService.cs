// Stand-in for Firebase.Messaging.FirebaseMessagingService (Firebase Cloud Messaging): the service that
// receives new tokens and push messages. The stand-in device creates the app's service and hands it its
// token and the pushes for it (StandIn/PushReceiver.cs).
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
