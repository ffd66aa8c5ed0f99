/*
 * Builds chat message views as F# function objects that share one reader-writer shape: each takes
 * a ViewEnvironment and returns a Writer that pairs a Result with the ViewOutput collected while
 * producing it. ReverseItemsReader runs a stored reader of message items, reverses the list on
 * success through the ReverseMessageItemList singleton, and passes errors and output through
 * unchanged. MessageItemsToMessagesView turns a finished item list into a messages view. Because
 * the closure classes here use the same environment and ViewError types, a reader built by one can
 * be stored in another and chained.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppView = GarteNex.Mobile.App.Actions.View;
using MessagesView = GarteNex.Mobile.App.Actions.Chat.Messages.View;
using MessageItem = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;
using MessageItems = Microsoft.FSharp.Collections.FSharpList<GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>>;

namespace GarteNex.Mobile.App {
    public static partial class ViewModule {

        internal sealed partial class ConstantMessageItemsWriter<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
            /// <summary>
            /// Ignores the environment and returns a on every call, so each invocation yields the
            /// same writer, with the same output and result.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> _environment) {
                return a;
            }
        }

        internal sealed partial class CombinedItemsReader<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
            /// <summary>
            /// The type of this reader yields a whole item list, the same type that
            /// ReverseItemsReader and MessageItemsReaderAsMessagesView store.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;
            /// <summary>
            /// Unlike the reader above, this one's Result holds a single MessageItem rather than a
            /// list.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItem, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb;

            /// <summary>
            /// Both readers take the same environment type, so one environment value can be passed
            /// to each of them.
            /// </summary>
            internal CombinedItemsReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma, Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItem, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb) {
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// Stateless list reversal wrapped as an FSharpFunc so it can be passed to
        /// ResultModule.Map.
        /// </summary>
        internal sealed class ReverseMessageItemList : FSharpFunc<MessageItems, MessageItems> {
            internal ReverseMessageItemList() {
            }

            public override MessageItems Invoke(MessageItems list) {
                // Builds a new list in reverse order; for example, [m1; m2; m3] becomes [m3; m2;
                // m1]. An empty list stays empty, and the input is left as it was because F# lists
                // are immutable.
                return ListModule.Reverse<MessageItem>(list);
            }

            /// <summary>
            /// The class holds no state, so this single shared instance serves every caller.
            /// </summary>
            internal static readonly ReverseMessageItemList Instance = new ReverseMessageItemList();
        }

        /// <summary>
        /// Wraps a reader of message items so that its successful list comes back in reverse order.
        /// </summary>
        internal sealed class ReverseItemsReader<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

            internal ReverseItemsReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) {
                // Runs the wrapped reader first, and the steps below work only on the writer it
                // returns.
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written = ma.Reader.Invoke(environment);
                // Map applies the reversal only to an Ok value. An Error result is returned as it
                // is, and no list is touched.
                FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>> reversed = ResultModule.Map<MessageItems, MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(ReverseMessageItemList.Instance, written.Value);
                // Carries the wrapped reader's output over unchanged, so only the value differs
                // from what was read. The constructor takes the value first, then the output.
                return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(reversed, written.Output);
            }
        }

        /// <summary>
        /// Adapts an item list into the messages view type, as an FSharpFunc in the same style as
        /// ReverseMessageItemList.
        /// </summary>
        internal sealed class MessageItemsToMessagesView : FSharpFunc<MessageItems, MessagesView> {
            internal MessageItemsToMessagesView() {
            }

            public override MessagesView Invoke(MessageItems items) {
                // Passes the list straight to the view constructor in whatever order it already
                // has. Any reversal must therefore happen before this step.
                return new MessagesView(items);
            }

            /// <summary>
            /// The class is stateless, so one shared instance serves all calls.
            /// </summary>
            internal static readonly MessageItemsToMessagesView Instance = new MessageItemsToMessagesView();
        }

        internal sealed partial class MessageItemsReaderAsMessagesView<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessagesView, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
            /// <summary>
            /// The stored reader yields an item list. This class's own function type yields a
            /// MessagesView result from the same environment.
            /// </summary>
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

            internal MessageItemsReaderAsMessagesView(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<AppView, c>>, FSharpResult<MessageItems, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) {
                // The constructor only stores the reader and does not invoke it.
                this.ma = ma;
            }
        }
    }
}
