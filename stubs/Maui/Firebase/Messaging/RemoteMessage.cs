// Stand-in for Firebase.Messaging.RemoteMessage (Firebase Cloud Messaging): a push message's data.
using System.Collections.Generic;

namespace Firebase.Messaging;

public sealed class RemoteMessage
{
    public RemoteMessage(IDictionary<string, string> data)
    {
        Data = data;
    }

    public IDictionary<string, string> Data { get; }
}
