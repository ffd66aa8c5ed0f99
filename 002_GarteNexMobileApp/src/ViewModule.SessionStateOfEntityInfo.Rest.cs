/*
 * Holds the environment for the session-state-from-entity step and defines a serializable step
 * over the same environment. That step pairs a Unit-result reader with a versioned-session reader
 * and returns the session state or a ViewError. It takes the same reader types as
 * OutdatedFlagThenSession, but it derives from FSharpFunc directly and hands both readers to
 * SequenceReaders.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using ViewSuccess = GarteNex.Mobile.App.Actions.View;
using VersionedSession = GarteNex.Platform.Domain.Versioned<
    GarteNex.Platform.Domain.Int64Version,
    GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class SessionStateFromEntityInfoWithReturnSteps<d, e, f, a, c, b>
    {
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal SessionStateFromEntityInfoWithReturnSteps(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) => this.environment = environment;
    }

    /// <summary>
    /// Runs the flag step, then the session step, against the same environment.
    /// </summary>
    [Serializable]
    internal sealed class OutdatedFlagThenSessionWithReturnSteps<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>, FSharpResult<VersionedSession, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Its result type is Unit, so the session state that Invoke returns can come only from mb.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>, FSharpResult<VersionedSession, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb;

        /// <summary>
        /// The type parameters are ordered d, e, f, a, c, b, with b still the output location and c
        /// the output value, unlike the d, e, f, a, b, c order of OutdatedFlagThenSession.
        /// </summary>
        internal OutdatedFlagThenSessionWithReturnSteps(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>, FSharpResult<VersionedSession, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        /// <summary>
        /// All the sequencing is done by SequenceReaders, which gets both readers and this call's
        /// environment. The class adds no checks, so a null ma or mb is passed along as is.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ViewSuccess, c>>, FSharpResult<VersionedSession, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            SequenceReaders(ma, mb, environment);
    }
}
