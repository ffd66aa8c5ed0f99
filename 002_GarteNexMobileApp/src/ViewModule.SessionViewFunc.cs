/*
 * Defines two F# function objects for building a view of a mobile user session, each holding the
 * values it needs in fields set by its constructor. SessionViewFunc maps a view environment to a
 * Writer that pairs view output with a nested result: an inner result of either an identified
 * OkView or an ErrorView, wrapped in an outer result whose error is a ViewError.
 * AuthenticatedIdentityViewFunc returns that same Writer type but takes a versioned session state
 * as input, which is the type SessionViewFunc keeps in its sessionVersionedState field. The two
 * types share no fields or static state.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class SessionViewFunc : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// The attribute hides this field from debugger variable windows; like the other fields, it
        /// is public and assigned in the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState;

        /// <summary>
        /// Yields the same Writer output type as this function, but with a Unit success value, so
        /// its result can only report success or the same ViewError that this function's outer
        /// result carries.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SessionViewFunc(ViewInfo.Builder a, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>> sessionVersionedState, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
        {
            // The first parameter, named a, is stored as builder; every argument is kept as given,
            // with no null checks.
            builder = a;
            this.sessionVersionedState = sessionVersionedState;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class AuthenticatedIdentityViewFunc : FSharpFunc<Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Key of the session, stored next to the environment; this function's own input is the
        /// session's versioned state, not this key.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Shared.MobileUserSession.Key session;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AuthenticatedIdentityViewFunc(ViewInfo.Builder a, GarteNex.Shared.MobileUserSession.Key session, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            // Same pattern as SessionViewFunc: a is stored as builder and the other two arguments
            // under their own names, unchecked for null.
            builder = a;
            this.session = session;
            this.environment = environment;
        }
    }
}
