/*
 * Two steps that combine earlier steps. RootLocationIdentityPair runs a location step and an
 * identity step against the same environment with an optional location and combines them with Pair
 * into a (Location, Identity) tuple. SessionInfoLoader works over the environment with a required
 * location: it runs ma and ignores its Unit value, then runs mb to get the app State. It builds
 * the session's EntityInfo from its key and that State and returns it with ReturnOk.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the location step, then the identity step, and pairs their values.
    /// </summary>
    internal sealed partial class RootLocationIdentityPair
    {
        /// <summary>
        /// Its result type allows only a present Location or a view error; there is no ValueNone
        /// case.
        /// </summary>
        public Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;

        /// <summary>
        /// Invoked only through the lambda in Invoke, never directly when the environment arrives.
        /// </summary>
        public Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<Identity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb;

        /// <summary>
        /// Both steps see the same environment, and mb is deferred in a lambda so Pair controls
        /// whether and when it runs.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<ValueTuple<Location, Identity>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Pair(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment));
    }

    /// <summary>
    /// Writes the session's entity target (ma), then reads the state (mb) and looks up the
    /// session's entity info.
    /// </summary>
    internal sealed partial class SessionInfoLoader
    {
        internal SessionInfoLoader(GarteNex.Shared.MobileUserSession.Key key,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb)
        {
            // The key is not used until Invoke, where it selects the session in the State that mb
            // returns.
            this.key = key;
            this.ma = ma;
            this.mb = mb;
        }

        /// <summary>
        /// Trace: ma runs first, and the `_` parameter discards its Unit value. mb runs inside the
        /// first Then's lambda and yields State s. EntityInfo__(key, s) derives the session's info
        /// from s, and ReturnOk wraps that info as Ok.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(ma.Reader.Invoke(environment), _ => Then(mb.Reader.Invoke(environment), state =>
                ReturnOk<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>(
                    EntityTargetModule.T.MobileUserSession.TStoredEntityTarget.EntityInfo__(key, state))));
    }
}
