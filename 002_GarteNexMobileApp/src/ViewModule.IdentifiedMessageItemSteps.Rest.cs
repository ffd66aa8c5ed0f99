/*
 * MessageItemResultOrPending hands its reader to the messages module's MapItemResult and runs that
 * on the environment. The result of each message item is an Item.View or an ItemErrorView, inside
 * the outer ViewError result.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Item = GarteNex.Mobile.App.Actions.Chat.Messages.Item;
using ItemErrorView = GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// A message not loaded yet is shown as pending (the messages' MapItemResult).
    /// </summary>
    internal sealed partial class MessageItemResultOrPending<d, e, f, a, b, c>
    {
        /// <summary>
        /// A new MapItemResult is built on each call. Its first two type arguments are the Unit
        /// location and the app environment value, and the environment is passed on unchanged.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            new Actions.Chat.Messages.ViewModule.MapItemResult<Unit, AppViewEnvironmentValue<a>, b, Actions.View, c, d, e, f>(reader).Invoke(environment);
    }
}
