using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.ChatNotificationBundle;

[CompilationMapping(SourceConstructFlags.Module)]
public static class ChatNotificationBundleModule
{
    /// <summary>
    /// No messages, older than any bundle a push brings.
    /// </summary>
    public static ChatNotificationBundle empty { get; } =
        new(DateTimeOffset.MinValue, MapModule.Empty<OnlineMessage.Key, ChatNotificationMessage>());
}
