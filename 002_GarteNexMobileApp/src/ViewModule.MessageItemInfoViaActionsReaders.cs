/*
 * Builds the view chain for one chat message, keyed by its OnlineMessage.Key, in the app's view
 * environment. For a key, a closure gets the item's own view info, wraps its reader in two Actions
 * readers, then pairs the result with the key. Each stage is a Reader over the environment that
 * yields a Writer of view output holding either the item result or a ViewError. Two companion
 * closures hold a fixed writer for a list of such keyed items and reverse such a list. The
 * closures without state are shared through static instances.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Chat = GarteNex.Mobile.App.Actions.Chat;
namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class MessageItemInfoViaActionsReaders<b, e, f, g, c, d> : FSharpFunc<OnlineMessage.Key, ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>>
    {
        /// <summary>
        /// Each call builds a fresh chain of readers for the given key; nothing is cached, so two
        /// calls with the same key give two separate ViewInfo objects.
        /// </summary>
        public override ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>> Invoke(OnlineMessage.Key key)
        {
            // The item's info is typed with Unit, DateTimeOffset and the app environment value,
            // while the readers built below are typed over the full environment that also carries
            // State and AuthenticatedIdentity; ItemViewReader takes itemInfo.ViewInfo and yields a
            // reader of that full type.
            var itemInfo = Chat.Messages.Item.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<b>, c, Actions.View, d, e, f, g>(key);

            // The order is fixed: mappedInfo must exist before boundInfo, because ItemReaderFunc
            // is built from mappedInfo.ViewInfo, and the last stage is built from
            // boundInfo.ViewInfo.
            var mappedInfo = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>(
                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                    new Actions.ViewModule.ItemViewReader<b, c, Actions.View, d, e, f, g>(itemInfo.ViewInfo)));

            var boundInfo = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>(
                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                    new Actions.ViewModule.ItemReaderFunc<b, c, Actions.View, d, e, f, g>(mappedInfo.ViewInfo)));

            // Only this last stage attaches the key, turning the plain Result of item view or item
            // error into Identified<key, result>; the two earlier stages keep the result type
            // without the key.
            return new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>, Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>(
                new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                    new Actions.ViewModule.ReadIdentifiedItem<b, c, Actions.View, d, e, f, g>(key, boundInfo.ViewInfo)));
        }

        /// <summary>
        /// The closure holds no fields, so one shared instance for each set of type arguments is
        /// enough.
        /// </summary>
        internal static readonly MessageItemInfoViaActionsReaders<b, e, f, g, c, d> cyw = new MessageItemInfoViaActionsReaders<b, e, f, g, c, d>();
    }

    [Serializable]
    internal sealed partial class ConstantItemsViaActionsReaders<b, e, f, g, c, d> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// Stored writer whose value is either the list of keyed message items or a ViewError, next
        /// to the view output of type ViewOutput.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> writer;

        /// <summary>
        /// Stores the given writer as it is, with no check for null.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConstantItemsViaActionsReaders(Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> writer)
        {
            this.writer = writer;
        }
    }

    /// <summary>
    /// Stateless closure used on lists of keyed message items; it keeps each element and reverses
    /// only their order.
    /// </summary>
    [Serializable]
    internal sealed class ReverseItemsViaActionsReaders : FSharpFunc<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>, FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>>
    {
        [DebuggerNonUserCode]
        internal ReverseItemsViaActionsReaders()
        {
        }

        public override FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>> Invoke(FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>> list)
        {
            // F# lists are immutable, so a new list is returned and the input stays as it was; for
            // example [a; b; c] becomes [c; b; a], and an empty list stays empty.
            return ListModule.Reverse(list);
        }

        /// <summary>
        /// One shared instance is enough because the closure has no state.
        /// </summary>
        internal static readonly ReverseItemsViaActionsReaders cyx = new ReverseItemsViaActionsReaders();
    }
}
