// Part of the stand-in for the app's hub server (see Program.cs): it plays the push server too.
using System.Text.Json;
using GarteNex.Mobile.App.Shared.ChatNotificationBundle;
using GarteNex.Platform.Serialization;
using GarteNex.Shared;

namespace HubServer;

/// <summary>
/// The push server (the server's sender and Firebase Cloud Messaging): a data push to each token that
/// the user's sessions registered, posted as JSON {token, data} to the device's push receiver on
/// 127.0.0.1 at the settings' push port. Its chatNotificationBundle is the bundle's JSON
/// (JsonHelper.Options), as the app's messaging service reads it.
/// </summary>
public sealed class Pushes(Sessions sessions, HubSettings settings)
{
    private static readonly HttpClient client = new();

    public void Send(PhoneNumber to, ChatNotificationBundle bundle)
    {
        var data = new Dictionary<string, string> { ["chatNotificationBundle"] = JsonSerializer.Serialize(bundle, JsonHelper.Options) };
        foreach (var token in sessions.TokensOf(to))
        {
            _ = this.Post(token.Item, data, bundle.Messages.Count);
        }
    }

    private async Task Post(string token, Dictionary<string, string> data, int unread)
    {
        try
        {
            using var response = await client.PostAsJsonAsync($"http://127.0.0.1:{settings.PushPort}/", new { token, data });
            Console.WriteLine($"[push to {token}] {unread} unread operator message(s): {(int)response.StatusCode}");
        }
        catch (HttpRequestException e)
        {
            Console.WriteLine($"[push to {token}] not delivered: {e.Message}");
        }
    }
}
