/*
 * Two steps work over the root environment with a required location. RootSessionUnitStepThenState
 * runs a Unit step, then a session-state step, and returns the second step's value.
 * RootSessionEntityInfoLookup keeps a session key and two readers. On each Invoke it builds a
 * fresh LookupEntityInfo from them, so the lookup object lives only for that one call.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using SessionVersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RootSessionUnitStepThenState
    {
        /// <summary>
        /// Runs ma, then mb; an error of ma skips mb.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<SessionVersionedState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
    }

    internal sealed partial class RootSessionEntityInfoLookup
    {
        /// <summary>
        /// Selects which session entity the lookup resolves; it is handed to LookupEntityInfo
        /// unchanged on each call.
        /// </summary>
        public GarteNex.Shared.MobileUserSession.Key key;
        /// <summary>
        /// Unit step given to the lookup as its first reader; the shown code never reads its value.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;
        /// <summary>
        /// Step yielding the whole app State, from which the lookup reads the session entity for
        /// key.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb;

        /// <summary>
        /// The session entity of the key in the app state, as the session target's lookup reads it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<EntityInfo<string, SessionVersionedState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            new EntityTargetModule.T.MobileUserSession.LookupEntityInfo<Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, AppViewOutputValue<Actions.View, MVOption<Never>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(key, ma, mb).Invoke(environment);
    }
}
