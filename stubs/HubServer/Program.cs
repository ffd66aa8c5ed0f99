// Stand-in for the app's hub server. The server that the app talks to (AppHubConnections: SignalR,
// JSON protocol) is not among the project's files; this one answers every hub method and stream the
// app calls, keeping sessions, profiles and chat messages in memory under the project's own rules
// (T.MobileUserSession, P.MobileUser, T.OnlineMessage, ResultSet). An operator is a person: a line
// typed here goes to the newest chat as the operator's message. It runs until stopped (Ctrl+C):
//   dotnet run --project stubs/HubServer
// Settings (environment variables):
//   GARTENEX_HUB_PORT           the port on 127.0.0.1 (default 5290; 0 takes a free one); the hub
//                               is at http://127.0.0.1:PORT/app-hub
//   GARTENEX_VERIFICATION_CODE  the SMS code that the sign-in accepts (default 1234); it never
//                               goes to the app: the SMS that would carry it is printed here
//   GARTENEX_SIP_SERVER, GARTENEX_SIP_USER, GARTENEX_SIP_PASSWORD, GARTENEX_CALL_PHONE_NUMBER
//                               what a video call connects with (defaults localhost, mobile,
//                               empty, 112)
//   GARTENEX_SIP_WSS_PORT       the port of the call server (CallServer.cs) on localhost (default
//                               5291), at ws://localhost:PORT/ws; "hangup" typed here ends its calls
//   GARTENEX_PUSH_PORT          the port on 127.0.0.1 of the device's push receiver (default 5292):
//                               whenever a user's unread operator messages change, a push goes there
//                               to the token that the user's session registered
using HubServer;

var settings = HubSettings.FromEnvironment();
var app = AppHubServer.Create(settings);
await app.StartAsync();
Console.WriteLine($"The app hub listens at {app.Urls.First()}{AppHubServer.Path}");
var callServer = CallServer.Create(settings.ConnectionInfo.ServerInfo);
await callServer.StartAsync();
Console.WriteLine($"The call server listens at ws://localhost:{settings.ConnectionInfo.ServerInfo.WssServerPort}{settings.ConnectionInfo.ServerInfo.WssServerSegment}");
Console.WriteLine("Type a line to send it to the newest chat as the operator, or hangup to end the video calls.");

var messages = app.Services.GetRequiredService<Messages>();
var calls = callServer.Services.GetRequiredService<CallServer>();
new Thread(() =>
{
    while (Console.ReadLine() is { } line)
    {
        if (line.Trim() == "hangup")
        {
            calls.HangUp().GetAwaiter().GetResult();
        }
        else if (!string.IsNullOrWhiteSpace(line))
        {
            messages.SendFromOperator(line);
        }
    }
}) { IsBackground = true }.Start();

await app.WaitForShutdownAsync();
