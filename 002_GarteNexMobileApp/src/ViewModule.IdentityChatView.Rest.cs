/*
 * Builds the chat message list for the signed-in identity, in an environment whose location slot
 * is Unit. ChatMessagesView passes its builder, initiator and reader to InitiatorMessagesAt and
 * pins that call's type arguments. IdentityChatView first runs its reader to get the identity. It
 * then hands the identity to ChatMessagesForIdentity, which is built with the same builder and
 * environment.
 */
using ChatEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ChatOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ChatError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;

namespace GarteNex.Mobile.App;

using ChatWriter = GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<MessagesView, ChatError>>;

public static partial class ViewModule
{
    internal sealed partial class ChatMessagesView
    {
        /// <summary>
        /// builder, initiator and reader are fields of this closure. The environment is passed
        /// straight through, so the messages are read from the caller's state and Now.
        /// </summary>
        public override ChatWriter Invoke(ChatEnvironment environment) =>
            InitiatorMessagesAt<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.Location, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>(builder, initiator, reader, environment);
    }

    internal sealed partial class IdentityChatView
    {
        /// <summary>
        /// Reads the signed-in identity, then renders the chat for it (ChatMessagesForIdentity).
        /// </summary>
        public override ChatWriter Invoke(ChatEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), identity => new ChatMessagesForIdentity(builder, environment).Invoke(identity));
    }
}
