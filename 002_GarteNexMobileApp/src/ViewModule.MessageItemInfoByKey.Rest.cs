/*
 * This is a reader step that yields a held list of keyed message results without consulting the
 * environment.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using ActionView = GarteNex.Mobile.App.Actions.View;
using IdentifiedItem = GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Actions.Chat.Messages.Item.View, GarteNex.Mobile.App.Actions.Chat.Messages.ItemErrorView>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ItemListReader<TError1, TError2, TError3, TEnvironment, TOutput, TAction>
    {
        /// <summary>
        /// It returns the stored items writer as is and never reads the environment. Every call
        /// therefore gives the same list, the same error if the result is one, and the same written
        /// output.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<ActionView, TOutput>>, FSharpResult<FSharpList<IdentifiedItem>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            items;
    }
}
