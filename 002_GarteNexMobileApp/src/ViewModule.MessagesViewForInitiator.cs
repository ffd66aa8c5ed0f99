/*
 * Builds the chat messages view as F# function objects that carry their inputs in fields. One
 * object runs a reader against the view environment to get a list of identified message items,
 * each either an item view or an item error, and turns a successful list into the messages view.
 * The other three only store what they are built with: a view info builder plus the environment, a
 * reader of message keys, or an initiator key and the environment. They take, in turn, a versioned
 * set of message keys, the view environment, or a point in time.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class MessageItemsReaderAsMessagesView<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Runs the item reader once against the given environment. Its Output is copied
            /// unchanged into the returned writer, so whatever it emitted is kept in both the
            /// success and the error case.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpList<Identified<GarteNex.Shared.OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> messages = ma.Reader.Invoke(environment);
                // Only a successful list is turned into the messages view by MessageItemsToMessagesView.Instance; an error
                // passes through unchanged, so a load failure still reaches the screen as a
                // ViewError instead of being dropped.
                return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    ResultModule.Map<FSharpList<Identified<GarteNex.Shared.OnlineMessage.Key, FSharpResult<Actions.Chat.Messages.Item.View, Actions.Chat.Messages.ItemErrorView>>>, Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(MessageItemsToMessagesView.Instance, messages.Value),
                    messages.Output);
            }
        }
        [Serializable]
        internal sealed partial class MessagesViewOfLoadedKeys<d, e, f, a, c, b> : FSharpFunc<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Builder and environment are stored when the object is created. They are only
            /// assigned here, so any later call sees the same pair.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>> environment;
            
            /// <summary>
            /// The builder arrives as g and is stored without any null check, as is the
            /// environment.
            /// </summary>
            [DebuggerNonUserCode]
            internal MessagesViewOfLoadedKeys(ViewInfo.Builder g, ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                builder = g;
                this.environment = environment;
            }
        }
        [Serializable]
        internal sealed partial class MessagesViewAfterKeysLoad<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Paired with the reader below, so that one object holds both the builder and the
            /// source of the key set.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            
            /// <summary>
            /// Yields the message keys as a result-set state tagged with a DynamicVersion over
            /// Int64Version. Its error type is the same ViewError as the final messages view, so a
            /// failed key load can reach the view in that same form.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
                reader;
            
            /// <summary>
            /// Both arguments are stored as given, and neither is validated.
            /// </summary>
            [DebuggerNonUserCode]
            internal MessagesViewAfterKeysLoad(ViewInfo.Builder g, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
            {
                builder = g;
                this.reader = reader;
            }
        }
        [Serializable]
        internal sealed partial class InitiatorMessagesAtTime<d, e, f, a, c, b> : FSharpFunc<System.DateTimeOffset, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// This object is invoked with a DateTimeOffset, which is separate from the environment
            /// stored alongside it. It therefore holds everything except the time, and the time is
            /// supplied per call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            
            /// <summary>
            /// Key of the initiator whose messages this view is about. It is fixed for the object's
            /// lifetime.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Shared.Initiator.Key initiator;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>> environment;
            
            /// <summary>
            /// The builder arrives as g. All three values are kept exactly as passed, with no
            /// checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal InitiatorMessagesAtTime(ViewInfo.Builder g, GarteNex.Shared.Initiator.Key initiator, ViewEnvironment<State, Unit, AuthenticatedIdentity, System.DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                builder = g;
                this.initiator = initiator;
                this.environment = environment;
            }
        }
    }
}
