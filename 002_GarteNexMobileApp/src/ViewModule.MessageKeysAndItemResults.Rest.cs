/*
 * This turns the message list's entity info into its keys through the platform's
 * EntityViewInfo.success. MessageKeysReader wraps its held reader in a ViewInfo typed to
 * EntityInfo over string and the versioned key set. It passes that ViewInfo to success and
 * immediately runs the reader it gets back with the caller's environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using OnlineMessageKey = GarteNex.Shared.OnlineMessage.Key;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the reader of the keys' entity info and resolves it to the keys as
    /// EntityViewInfo.success does.
    /// </summary>
    internal sealed partial class MessageKeysReader<TError1, TError2, TError3, TEnvironment, TOutput, TMessage>
    {
        /// <summary>
        /// A new ViewInfo and a new success value are built on each call. Only the ViewInfo.Reader
        /// of what success returns is used, invoked with the same environment. The error keeps
        /// TError1 through TError3 in its last three slots.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
            EntityViewInfo.success(new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, ViewOutput<EntityTarget, TMessage, AppViewOutputValue<Actions.View, TOutput>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>>>(reader)).ViewInfo.Reader.Invoke(environment);
    }
}
