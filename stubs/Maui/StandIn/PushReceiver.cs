// Stand-in: the device's end of Firebase Cloud Messaging. The push server (here the stand-in hub) posts
// each push as JSON {token, data} to 127.0.0.1 at GARTENEX_PUSH_PORT (StandIn/DeviceSettings.cs); the
// pushes for the device's token (GARTENEX_PUSH_TOKEN) go to the app's messaging service as Android hands
// them: the app's class with [Service] and the intent filter com.google.firebase.MESSAGING_EVENT, created
// once and first given the token (OnNewToken), as when Firebase issues it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Firebase.Messaging;

namespace StandIn;

public static class PushReceiver
{
    private const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

    private sealed record Push(string Token, Dictionary<string, string> Data);

    /// <summary>
    /// Takes the pushes for the started app (Application.Context) from now on; a device with no push
    /// token gets none.
    /// </summary>
    public static void Start()
    {
        if (DeviceSettings.PushToken is not { } token)
        {
            return;
        }
        var serviceType = Application.Context.GetType().Assembly.GetTypes().Single(type =>
            type.GetCustomAttribute<ServiceAttribute>() is not null
            && type.GetCustomAttributes<IntentFilterAttribute>().Any(filter => filter.Actions.Contains(MessagingEvent)));
        var service = (FirebaseMessagingService)Activator.CreateInstance(serviceType)!;
        service.OnNewToken(token);
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{DeviceSettings.PushPort}/");
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var context = await listener.GetContextAsync();
                var push = await JsonSerializer.DeserializeAsync<Push>(context.Request.InputStream, JsonSerializerOptions.Web);
                // As Firebase does, a push for another token is answered as not found and goes nowhere.
                var isForDevice = push?.Token == token;
                context.Response.StatusCode = isForDevice ? 200 : 404;
                context.Response.Close();
                if (isForDevice)
                {
                    service.OnMessageReceived(new RemoteMessage(push!.Data));
                }
            }
        });
    }
}
