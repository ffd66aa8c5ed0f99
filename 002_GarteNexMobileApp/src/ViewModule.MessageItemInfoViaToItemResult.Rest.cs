/*
 * This is another constant reader of keyed message results, with its generic parameters in their
 * own order.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Chat = GarteNex.Mobile.App.Actions.Chat;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ConstantItemsViaToItemResult<d, e, f, T3, b, c>
    {
        /// <summary>
        /// It returns field a untouched, whatever the environment. Here T3 is the environment
        /// value, b the output message, c the output value, and d, e and f the error slots.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> environment) => a;
    }
}
