/*
 * This is a constant reader of keyed message results whose generic parameters are named by single
 * letters.
 */
using System;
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
    internal sealed partial class ConstantItemsViaActionsReaders<b, e, f, g, c, d>
    {
        /// <summary>
        /// It returns the stored writer field for any environment. From the types: b is the
        /// environment value, c the output message, d the output value, and e, f and g the three
        /// error slots.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpList<Identified<OnlineMessage.Key, FSharpResult<Chat.Messages.Item.View, Chat.Messages.ItemErrorView>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) => writer;
    }
}
