/*
 * Runs the message list lookup for one key. A unit reader runs first, then a state reader, both
 * against the same environment. The state read by the second reader is turned into the list's
 * entity info and returned as Ok. LiftIdentity only holds a reader that pulls the authenticated
 * identity out of an environment whose value slot is generic in TView.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class LiftIdentity<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
    {
        /// <summary>
        /// Of the six type parameters only TView appears in this field's type; the others are not
        /// used by it.
        /// </summary>
        public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, AuthenticatedIdentity> ma;

        internal LiftIdentity(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>>, AuthenticatedIdentity> ma) => this.ma = ma;
    }

    /// <summary>
    /// Writes the list's entity target, then reads the state and looks up the list's entity info.
    /// </summary>
    internal sealed partial class OnlineMessageListEntityInfo<TView, TInvalidState, TFetchError, TCommandError, TCommand, TOutput>
    {
        /// <summary>
        /// The unit reader's value is ignored, since the lambda's parameter is a discard, so that
        /// reader is run first only for what it writes and for its result kind. The state reader's
        /// value is then passed with the key to EntityInfo__. The lookup is wrapped as Ok with
        /// Monoid.Empty output, so it adds nothing to what the two readers wrote.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>
            Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TView>> environment) =>
            Then(unitReader.Reader.Invoke(environment), _ => Then(stateReader.Reader.Invoke(environment), state =>
                new Writer<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>, FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>>(
                    FSharpResult<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TInvalidState, TFetchError, TCommandError>>.NewOk(EntityTargetModule.T.OnlineMessageList.TStoredEntityTarget.EntityInfo__(key, state)),
                    Monoid.Empty<ViewOutput<EntityTarget, TCommand, AppViewOutputValue<Actions.View, TOutput>>>())));
    }
}
