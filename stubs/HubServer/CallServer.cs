// Part of the stand-in for the app's hub server (see Program.cs): the call server that the hub's
// ConnectionInfo names for a video call, speaking SIP over WebSocket (RFC 7118, subprotocol "sip").
// It answers each INVITE (100 Trying, then 200 OK without SDP: no media flows here) and prints the
// call, answers the app's BYE and prints it, and ends the calls in progress itself on HangUp (the
// console's "hangup").
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Text.RegularExpressions;

namespace HubServer;

/// <summary>
/// The calls in progress by their Call-ID, each with its socket, its INVITE's start and header lines,
/// and the tag that the answer gave it.
/// </summary>
public sealed class CallServer
{
    private readonly ConcurrentDictionary<string, (WebSocket Socket, string[] Invite, string Tag)> calls = new();

    /// <summary>
    /// Builds the server: SIP over WebSocket at the ServerInfo's WssServerSegment on localhost at its
    /// WssServerPort.
    /// </summary>
    public static WebApplication Create(ServerInfo server)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.ConfigureKestrel(options => options.ListenLocalhost(server.WssServerPort));
        builder.Services.AddSingleton<CallServer>();
        var app = builder.Build();
        app.UseWebSockets();
        app.Map(server.WssServerSegment, (HttpContext context, CallServer calls) => calls.Serve(context));
        return app;
    }

    /// <summary>
    /// Sends BYE on every call in progress.
    /// </summary>
    public async Task HangUp()
    {
        if (calls.IsEmpty)
        {
            Console.WriteLine("[call server] no call in progress");
        }
        foreach (var callId in calls.Keys)
        {
            if (calls.TryRemove(callId, out var call))
            {
                await Send(call.Socket,
                    $"BYE {Address(Header(call.Invite, "Contact"))} SIP/2.0",
                    $"Via: SIP/2.0/WSS localhost;branch=z9hG4bK{Guid.NewGuid():N}",
                    "Max-Forwards: 70",
                    $"From: {Header(call.Invite, "To")};tag={call.Tag}",
                    $"To: {Header(call.Invite, "From")}",
                    $"Call-ID: {callId}",
                    "CSeq: 1 BYE",
                    "Content-Length: 0");
                Console.WriteLine($"[call server] call {callId}: hung up here, ended");
            }
        }
    }

    private async Task Serve(HttpContext context)
    {
        if (!context.WebSockets.WebSocketRequestedProtocols.Contains("sip"))
        {
            context.Response.StatusCode = StatusCodes.Status400BadRequest;
            return;
        }
        using var socket = await context.WebSockets.AcceptWebSocketAsync("sip");
        try
        {
            var buffer = new byte[64 * 1024];
            while (true)
            {
                using var message = new MemoryStream();
                WebSocketReceiveResult received;
                do
                {
                    received = await socket.ReceiveAsync(buffer, context.RequestAborted);
                    message.Write(buffer, 0, received.Count);
                }
                while (!received.EndOfMessage);
                if (received.MessageType == WebSocketMessageType.Close)
                {
                    return;
                }
                await Receive(socket, Encoding.UTF8.GetString(message.ToArray()));
            }
        }
        finally
        {
            foreach (var (callId, call) in calls)
            {
                if (call.Socket == socket && calls.TryRemove(callId, out _))
                {
                    Console.WriteLine($"[call server] call {callId}: the app's connection closed, ended");
                }
            }
        }
    }

    /// <summary>
    /// Answers INVITE and BYE; ACK and the responses to this server's BYE need no answer.
    /// </summary>
    private async Task Receive(WebSocket socket, string text)
    {
        var lines = text[..text.IndexOf("\r\n\r\n", StringComparison.Ordinal)].Split("\r\n");
        var callId = Header(lines, "Call-ID");
        switch (lines[0].Split(' ')[0])
        {
            case "INVITE":
                await Respond(socket, lines, "100 Trying", Header(lines, "To"));
                var tag = Guid.NewGuid().ToString("N")[..8];
                calls[callId] = (socket, lines, tag);
                await Respond(socket, lines, "200 OK", $"{Header(lines, "To")};tag={tag}", $"Contact: <sip:{Regex.Match(lines[0], "sip:([^@ ]*)").Groups[1].Value}@localhost;transport=ws>");
                Console.WriteLine($"[call server] call {callId}: {Address(Header(lines, "From"))} calls {lines[0].Split(' ')[1]}, answered");
                break;
            case "BYE":
                await Respond(socket, lines, "200 OK", Header(lines, "To"));
                if (calls.TryRemove(callId, out _))
                {
                    Console.WriteLine($"[call server] call {callId}: the app hung up, ended");
                }
                break;
        }
    }

    private static Task Respond(WebSocket socket, string[] request, string status, string to, params string[] more) =>
        Send(socket, [
            "SIP/2.0 " + status,
            .. Headers(request, "Via"),
            .. Headers(request, "From"),
            "To: " + to,
            .. Headers(request, "Call-ID"),
            .. Headers(request, "CSeq"),
            .. more,
            "Content-Length: 0"]);

    private static Task Send(WebSocket socket, params string[] lines) =>
        socket.SendAsync(Encoding.UTF8.GetBytes(string.Join("\r\n", lines) + "\r\n\r\n"), WebSocketMessageType.Text, true, default);

    /// <summary>
    /// The URI of a From, To or Contact header: the part in angle brackets.
    /// </summary>
    private static string Address(string header) =>
        Regex.Match(header, "<([^>]*)>").Groups[1].Value;

    private static IEnumerable<string> Headers(string[] lines, string name) =>
        lines.Skip(1).Where(line => line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase));

    private static string Header(string[] lines, string name) =>
        Headers(lines, name).First()[(name.Length + 1)..].Trim();
}
