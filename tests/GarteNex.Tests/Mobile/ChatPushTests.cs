using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Firebase.Messaging;
using GarteNex.Mobile.App.Shared.ChatNotificationBundle;
using GarteNex.Mobile.MauiBlazor.Services;
using GarteNex.Platform.Serialization;
using GarteNex.Tests.Hub;
using Microsoft.FSharp.Collections;
using Xunit;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;

namespace GarteNex.Tests.Mobile;

/// <summary>
/// 003's ChatFirebaseMessagingService as pushes reach it: each bundle against the one it saved, seen in
/// the notifications that the device prints. Its preferences folder is set in the process's
/// environment, which other tests set too: this runs apart from them.
/// </summary>
[Collection(nameof(HubTests))]
public sealed class ChatPushTests
{
    static readonly DateTimeOffset Start = new(2025, 1, 1, 12, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// The notification lines printed on the console.
    /// </summary>
    sealed class Printed : TextWriter
    {
        public readonly BlockingCollection<string> Lines = new();

        public override Encoding Encoding => Encoding.UTF8;

        public override void WriteLine(string value)
        {
            if (value.StartsWith("[notification] ")) this.Lines.Add(value);
        }

        public string[] Next(int count) =>
            Enumerable.Range(0, count).Select(_ => this.Lines.TryTake(out var line, TimeSpan.FromSeconds(10)) ? line : "(none)").Order().ToArray();
    }

    static void Push(ChatFirebaseMessagingService service, int minute, params (MessageKey Key, string Text)[] messages) =>
        service.OnMessageReceived(new RemoteMessage(new Dictionary<string, string>
        {
            ["chatNotificationBundle"] = JsonSerializer.Serialize(
                new ChatNotificationBundle(Start.AddMinutes(minute), MapModule.OfSeq(messages.Select(m => Tuple.Create(m.Key, new ChatNotificationMessage(m.Text, Start))))),
                JsonHelper.Options)
        }));

    static string Posted(MessageKey key, string text) => $"[notification] ChatNotification-{key.Item}/0: Chat: {text} (a tap opens the app with Chat)";

    static string Cancelled(MessageKey key) => $"[notification] ChatNotification-{key.Item}/0 removed";

    [Fact]
    public void ANewerBundlePostsNewMessagesRepostsChangedOnesAndCancelsThoseThatLeftAndAnOlderOrEqualOneChangesNothing()
    {
        var (a, b, c, d) = (MessageKey.NewKey(Guid.NewGuid()), MessageKey.NewKey(Guid.NewGuid()), MessageKey.NewKey(Guid.NewGuid()), MessageKey.NewKey(Guid.NewGuid()));
        var (printed, console) = (new Printed(), Console.Out);
        Environment.SetEnvironmentVariable("GARTENEX_PREFERENCES_DIR", Path.Combine(Path.GetTempPath(), "gartenex-pushes-" + Guid.NewGuid().ToString("N")));
        Console.SetOut(printed);
        try
        {
            var service = new ChatFirebaseMessagingService();
            Push(service, 1, (a, "one"), (b, "two"), (d, "four"));
            Assert.Equal(new[] { Posted(a, "one"), Posted(b, "two"), Posted(d, "four") }.Order(), printed.Next(3));

            Push(service, 2, (b, "two, edited"), (c, "three"), (d, "four"));
            Assert.Equal(new[] { Cancelled(a), Posted(b, "two, edited"), Posted(c, "three") }.Order(), printed.Next(3));

            // The older and the equally old bundle are dropped, whichever comes first; the newer one
            // after them changes the saved bundle of minute 2.
            Push(service, 1, (a, "one"));
            Push(service, 2, (a, "one"));
            Push(service, 3, (b, "two, edited"), (c, "three"));
            Assert.Equal([Cancelled(d)], printed.Next(1));
            Assert.False(printed.Lines.TryTake(out _, TimeSpan.FromMilliseconds(500)));
        }
        finally
        {
            Console.SetOut(console);
            Environment.SetEnvironmentVariable("GARTENEX_PREFERENCES_DIR", null);
        }
    }
}
