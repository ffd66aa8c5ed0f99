/*
 * Builds the per-message piece of a chat view and keeps a list of such pieces in the right shape.
 * A function from a message key takes the item's view info, converts it step by step, and returns
 * view info whose value is the item view or item error paired with its key. Each layer is a Reader
 * over the view environment that yields a Writer of view output, holding either a value or a
 * ViewError. Two companion function classes handle lists of these keyed results: one reverses the
 * list and one holds a ready-made Writer of such a list.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Chat = GarteNex.Mobile.App.Actions.Chat;
using System;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class MessageItemInfoViaToItemResult<d, e, f, a, b, c> : FSharpFunc<OnlineMessage.Key,
        ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
            Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>>
    {
        /// <summary>
        /// Builds the result in three layers, each wrapping the ViewInfo of the layer before it.
        /// Item info becomes an item result, then the item result is passed through
        /// MessageItemResultOrPending, and finally it is tagged with the key. The layers must run
        /// in this order because each constructor takes the previous layer's ViewInfo, and the
        /// value types only fit together this way.
        /// </summary>
        public override ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
            Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>> Invoke(OnlineMessage.Key key)
        {
            // The item's own view info for this key, built with the app's environment and output
            // types, is the input to every later layer.
            var itemInfo = Chat.Messages.Item.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<a>, b, Actions.View, c, d, e, f>(key);

            // ToItemResult takes the item's ViewInfo and becomes a Reader from the view
            // environment to a Writer. That Writer carries a Result whose success value is itself
            // a Result of item view or item error. A failure in the outer Result is a ViewError.
            var resultInfo =
                new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new Actions.Chat.Messages.ViewModule.ToItemResult<Unit, AppViewEnvironmentValue<a>, b, Actions.View, c, d, e, f>(itemInfo.ViewInfo)));

            // The second layer has the same environment, output, error and value types as the
            // first. MessageItemResultOrPending takes the first layer's ViewInfo, so it only
            // changes how that value is produced, not its type.
            var nextInfo =
                new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new MessageItemResultOrPending<d, e, f, a, b, c>(resultInfo.ViewInfo)));

            // The key is passed in here so that each list entry carries the OnlineMessage.Key it
            // was built from, next to its success-or-error result.
            return
                new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>(
                    new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new MessageItemResultWithKey<d, e, f, a, b, c>(key, nextInfo.ViewInfo)));
        }

        /// <summary>
        /// MessageItemInfoViaToItemResult has no fields, so this one instance is shared by every call with the same type
        /// arguments.
        /// </summary>
        internal static readonly MessageItemInfoViaToItemResult<d, e, f, a, b, c> dbu = new MessageItemInfoViaToItemResult<d, e, f, a, b, c>();
    }

    /// <summary>
    /// Reverses a list of keyed item results. For example, entries for keys k1, k2, k3 come back as
    /// k3, k2, k1. An empty list comes back empty.
    /// </summary>
    [Serializable]
    internal sealed class ReverseItemsViaToItemResult : FSharpFunc<
        FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>,
        FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>>
    {
        /// <summary>
        /// Holds no state, so the shared dbv instance is enough for every caller.
        /// </summary>
        internal ReverseItemsViaToItemResult()
        {
        }

        /// <summary>
        /// ListModule.Reverse returns a new list in reverse order and leaves the input list
        /// unchanged.
        /// </summary>
        public override FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>> Invoke(
            FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>> list) =>
            ListModule.Reverse(list);

        /// <summary>
        /// ReverseItemsViaToItemResult has no fields, so this one instance is shared.
        /// </summary>
        internal static readonly ReverseItemsViaToItemResult dbv = new ReverseItemsViaToItemResult();
    }

    [Serializable]
    internal sealed partial class ConstantItemsViaToItemResult<d, e, f, T3, b, c> : FSharpFunc<
        ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The Writer this function carries. It has the view output and either the list of keyed
        /// item results or a ViewError.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a;

        /// <summary>
        /// Holds one Writer, given at construction, whose output and result are already set.
        /// </summary>
        internal ConstantItemsViaToItemResult(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> a)
        {
            // Keeps the given Writer as it is in field a. Nothing here checks or copies it.
            this.a = a;
        }
    }
}
