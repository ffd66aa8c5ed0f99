/*
 * Builds the chat messages view by composing F# function objects over one shared view environment.
 * ChatMessagesForIdentity takes an authenticated identity and uses its ctu field as the initiator
 * key. It then builds a reader for the current time from the environment and hands the builder,
 * the key and that time reader to ChatMessagesView. The composed reader runs at once against the
 * environment captured at construction, and yields a writer that pairs view output with either a
 * messages view or a view error. IdentityChatView holds a builder and an identity reader, and a
 * static converter turns a messages view into a successful result.
 */
using ChatEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ChatOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ChatError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessagesResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.View, GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>;

namespace GarteNex.Mobile.App;

using ChatWriter = GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<MessagesView, ChatError>>;
using ChatReader = GarteNex.Platform.Domain.Reader<ChatEnvironment, GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<MessagesView, ChatError>>>;
using DateReader = GarteNex.Platform.Domain.Reader<ChatEnvironment, GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, ChatError>>>;
using IdentityReader = GarteNex.Platform.Domain.Reader<ChatEnvironment, GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ChatError>>>;
using ChatViewInfo = GarteNex.Platform.Mvu.ViewInfo<ChatEnvironment, ChatOutput, ChatError, MessagesView>;
using DateViewInfo = GarteNex.Platform.Mvu.ViewInfo<ChatEnvironment, ChatOutput, ChatError, System.DateTimeOffset>;

public static partial class ViewModule
{
    internal sealed partial class ChatMessagesView : Microsoft.FSharp.Core.FSharpFunc<ChatEnvironment, GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<MessagesView, ChatError>>>
    {
        /// <summary>
        /// Builder passed through unchanged from ChatMessagesForIdentity.
        /// </summary>
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// Initiator key, which ChatMessagesForIdentity.Invoke takes from the identity's ctu field.
        /// </summary>
        public GarteNex.Shared.Initiator.Key initiator;
        /// <summary>
        /// Reader that gives the current time as a result inside the same writer shape as the chat
        /// view. ChatMessagesForIdentity supplies one built from NowSelector.
        /// </summary>
        public DateReader reader;

        internal ChatMessagesView(GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Shared.Initiator.Key initiator, DateReader reader)
        {
            this.builder = builder;
            this.initiator = initiator;
            this.reader = reader;
        }
    }

    internal sealed class ChatMessagesForIdentity : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<MessagesView, ChatError>>>
    {
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// Environment captured at construction. Invoke runs the composed chat reader against this
        /// value, not against one given at call time.
        /// </summary>
        public ChatEnvironment environment;

        internal ChatMessagesForIdentity(GarteNex.Platform.Mvu.ViewInfo.Builder builder, ChatEnvironment environment)
        {
            this.builder = builder;
            this.environment = environment;
        }

        public override ChatWriter Invoke(GarteNex.Mobile.App.Shared.AuthenticatedIdentity identity)
        {
            GarteNex.Shared.Initiator.Key initiator = identity.ctu;
            // NowSelector gives a plain environment-to-time reader. NowReader wraps it so that its
            // writer carries a time result with the same output and error types as the chat view.
            var now = new DateViewInfo(new DateReader(new Actions.Chat.Messages.ViewModule.NowReader<Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>, GarteNex.Mobile.App.Shared.Location, Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(new GarteNex.Platform.Domain.Reader<ChatEnvironment, System.DateTimeOffset>(Actions.Chat.Messages.ViewModule.NowSelector<Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>.Instance))));
            // now.ViewInfo becomes ChatMessagesView's reader field, so the messages view reads the
            // time through the same environment it is run with.
            var chat = new ChatViewInfo(new ChatReader(new ChatMessagesView(builder, initiator, now.ViewInfo)));
            // The reader is run here, so Invoke returns the finished writer rather than a deferred
            // reader.
            return chat.ViewInfo.Reader.Invoke(environment);
        }
    }

    internal sealed partial class IdentityChatView : Microsoft.FSharp.Core.FSharpFunc<ChatEnvironment, GarteNex.Platform.Domain.Writer<ChatOutput, Microsoft.FSharp.Core.FSharpResult<MessagesView, ChatError>>>
    {
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// Reader that gives the authenticated identity or a ChatError, inside the same writer
        /// output type as the chat view.
        /// </summary>
        public IdentityReader reader;

        internal IdentityChatView(GarteNex.Platform.Mvu.ViewInfo.Builder builder, IdentityReader reader)
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Wraps every given view in Ok, so a result built here never holds a MessagesErrorView. For
    /// example, a view v becomes Ok v.
    /// </summary>
    internal static readonly Microsoft.FSharp.Core.FSharpFunc<MessagesView, MessagesResult> unitChatMessagesErrorView =
        Microsoft.FSharp.Core.FSharpFunc<MessagesView, MessagesResult>.FromConverter(ResultValue =>
            MessagesResult.NewOk(ResultValue));
}
