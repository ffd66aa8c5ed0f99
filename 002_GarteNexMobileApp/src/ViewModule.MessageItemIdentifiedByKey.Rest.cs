/*
 * This file holds a second generic form of the pending-message step and a per-key entry that
 * delegates to ItemDataInfo. Its generic parameters are declared in a different order from
 * ItemDataInfo's, and IdentifiedViewInfo reorders them when it calls ItemDataInfo. Changing either
 * parameter list therefore means updating that mapping.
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
    internal sealed partial class ViewMessageValidationReader<TError1, TError2, TError3, TValue, TProps, TMessage>
    {
        /// <summary>
        /// The body matches ReaderFunc: a new MapItemResult over the held reader, run with the
        /// given environment. TMessage fills the output message slot and TProps the output value
        /// slot.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, FSharpResult<FSharpResult<Item.View, ItemErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            new Actions.Chat.Messages.ViewModule.MapItemResult<Unit, AppViewEnvironmentValue<TValue>, TMessage, Actions.View, TProps, TError1, TError2, TError3>(reader).Invoke(environment);
    }

    /// <summary>
    /// The view of one message, as shown or pending, with its key: the same step as ItemDataInfo.
    /// </summary>
    internal sealed partial class IdentifiedViewInfo<TError1, TError2, TError3, TValue, TProps, TMessage>
    {
        /// <summary>
        /// Each call builds a new ItemDataInfo and returns its view info unchanged. The type
        /// arguments are mapped in order: TValue to TEnvironmentValue, TError1 through TError3 to
        /// TErrorA through TErrorC, TMessage to TOutputMessage and TProps to TOutputValue.
        /// </summary>
        public override ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TValue>>, ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TProps>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Identified<OnlineMessage.Key, FSharpResult<Item.View, ItemErrorView>>> Invoke(OnlineMessage.Key key) =>
            new ItemDataInfo<TValue, TError1, TError2, TError3, TMessage, TProps>().Invoke(key);
    }
}
