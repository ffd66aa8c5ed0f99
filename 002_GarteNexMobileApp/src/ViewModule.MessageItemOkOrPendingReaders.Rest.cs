/*
 * This reads the message list's keys in two steps. The held reader's Reader runs first, and the
 * entity info it yields goes to the messages module's MessageKeysOfEntityInfo. The generic names
 * do not match their roles: TCtx is the environment value, TMarkdownDescriptions the output
 * message, TNumbers the output value, and the other three are the error slots.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using MessageKeys = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the entity info of the message list, then the keys it holds (the messages' MessageKeysOfEntityInfo).
    /// </summary>
    internal sealed partial class EntityValueReader<TCtx, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading, TMarkdownDescriptions, TNumbers>
    {
        /// <summary>
        /// MessageKeysOfEntityInfo is built inside the lambda from the same environment the first
        /// reader received, so both steps see one environment. Then joins the first writer with the
        /// one the lambda returns.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMarkdownDescriptions, AppViewOutputValue<Actions.View, TNumbers>>, FSharpResult<MessageKeys, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TCtx>> environment) =>
            Then(reader.Reader.Invoke(environment), entityInfo => new Actions.Chat.Messages.ViewModule.MessageKeysOfEntityInfo<Unit, AppViewEnvironmentValue<TCtx>, TMarkdownDescriptions, Actions.View, TNumbers, TDateTimeOffsetNowEither, TMarkdownDescriptionLoaded, TMarkdownDescriptionLoading>(environment).Invoke(entityInfo));
    }
}
