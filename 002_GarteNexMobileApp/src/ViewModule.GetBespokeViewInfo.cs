/*
 * Function objects for building view info. One takes an environment whose location is an
 * ActionsLocation, rebuilds it with a unit location, and runs a stored reader on it. The other
 * holds a view-info builder and an environment, and is a function of an ActionsLocation. Both
 * produce a writer of view output holding either an A.View or a view error.
 */
using System;
using System.Diagnostics;
using A = GarteNex.Mobile.App.Actions;
using D = GarteNex.Platform.Domain;
using M = GarteNex.Platform.Mvu;
using P = GarteNex.P;
using S = GarteNex.Shared;
using T = GarteNex.T;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class getViewInfo<d, e, f, a, c, b> : FSharpFunc<M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Only the location slot changes. State, identity, current time and the environment
            /// value pass through as they are, so the reader sees the same data without the
            /// caller's location.
            /// </summary>
            public override D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>> Invoke(M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                // The reader takes an environment with a Unit location, so the incoming
                // environment cannot be passed to it directly and must be rebuilt first.
                FSharpFunc<M.ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>>> i = this.reader.Reader;
                M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment2 = environment;
                M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment3 = environment2;
                // In F# the unit value is represented as null, so null fills the Unit location
                // slot. The writer the reader returns goes back to the caller unchanged.
                return i.Invoke(new M.ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment3.State, null, environment3.Identity, environment3.Now, environment3.Value));
            }
        }

        [Serializable]
        internal sealed partial class getBespokeViewInfo<d, e, f, a, c, b> : FSharpFunc<ActionsLocation, D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public M.ViewInfo.Builder builder;

            /// <summary>
            /// This environment has the same ActionsLocation-typed shape that getViewInfo accepts
            /// before it swaps the location for unit.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

            [DebuggerNonUserCode]
            internal getBespokeViewInfo(M.ViewInfo.Builder builder, M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                // Both fields are public and are set only here; nothing in this code changes them
                // afterwards.
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
