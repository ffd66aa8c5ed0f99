/*
 * For one message key, this builds a view info that reads the message's item, passes the result
 * through the messages module's MapItemResult, and tags it with the key. ItemDataInfo.Invoke nests
 * three readers: ItemOkReader over the item's ViewInfo, ReaderFunc over that, and
 * IdentifyItemReader outermost, holding the key. Building the chain runs nothing. Work starts only
 * when the returned ViewInfo's reader is invoked with an environment, and each layer hands that
 * same environment inward.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions.Chat.Messages;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// A message not loaded yet is shown as pending (the messages' MapItemResult).
    /// </summary>
    internal sealed partial class ReaderFunc<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue>
    {
        /// <summary>
        /// Each call creates a new MapItemResult over the held reader and runs it at once with the
        /// caller's environment. The type arguments fix the environment value to
        /// AppViewEnvironmentValue and the action view to Actions.View, leaving the output and
        /// error slots generic.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            new Actions.Chat.Messages.ViewModule.MapItemResult<Unit, AppViewEnvironmentValue<TEnvironmentValue>, TOutputMessage, Actions.View, TOutputValue, TErrorA, TErrorB, TErrorC>(reader).Invoke(environment);
    }

    /// <summary>
    /// The view of one message, as shown (ItemOkReader) or pending (ReaderFunc), with its key.
    /// </summary>
    internal sealed partial class ItemDataInfo<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue>
    {
        public override ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> Invoke(OnlineMessage.Key key)
        {
            // Item.ViewModule.info gives the per-key item view info, and its ViewInfo is the
            // innermost reader of the chain built below.
            var item = Item.ViewModule.info<Unit, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, TOutputMessage, Actions.View, TOutputValue, TErrorA, TErrorB, TErrorC>(key);
            // ItemOkReader wraps the item reader. The Reader type shows what the next layer
            // expects: a writer of a nested result, with an outer ViewError and an inner Item.View
            // or ItemErrorView.
            var shown = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                new ItemOkReader<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue>(item.ViewInfo));
            // The pending reader wraps shown, not item, which fixes the order: the item reader
            // runs inside ItemOkReader, and ReaderFunc hands that result to MapItemResult.
            var pending = new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                new ReaderFunc<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue>(shown));
            // IdentifyItemReader receives the key and the pending reader. Its result type is
            // Identified over OnlineMessage.Key, so the item result always travels with its key.
            return new(new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutputMessage, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                new IdentifyItemReader<TEnvironmentValue, TErrorA, TErrorB, TErrorC, TOutputMessage, TOutputValue>(key, pending)));
        }
    }
}
