/*
 * getViewInfo stores a reader that yields the actions view from a signed-in environment with a
 * Unit location. getBespokeViewInfo builds the actions panel for a given ActionsLocation. It
 * copies its captured environment with that location in the location slot and runs the reader of
 * Actions.ViewModule.infoWhenLocation's ViewInfo against the copy.
 */
using System;
using A = GarteNex.Mobile.App.Actions;
using D = GarteNex.Platform.Domain;
using M = GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class getViewInfo<d, e, f, a, c, b>
    {
        /// <summary>
        /// The reader for the location-less case. Its Unit location slot means it cannot see an
        /// ActionsLocation.
        /// </summary>
        public D.Reader<M.ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>>> reader;

        internal getViewInfo(D.Reader<M.ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>>> reader) => this.reader = reader;
    }

    /// <summary>
    /// The actions panel for the given actions location (Actions.ViewModule.infoWhenLocation), in
    /// the captured environment.
    /// </summary>
    internal sealed partial class getBespokeViewInfo<d, e, f, a, c, b>
    {
        /// <summary>
        /// State, Identity, Now and Value come from the captured environment and only the location
        /// is replaced. infoWhenLocation is called again on each invocation, and its ViewInfo's
        /// reader runs once.
        /// </summary>
        public override D.Writer<M.ViewOutput<EntityTarget, b, AppViewOutputValue<A.View, c>>, FSharpResult<A.View, M.ViewError<M.EntityStatusView<Unit>, M.EntityStatusView<string>, d, e, f>>> Invoke(ActionsLocation actionsLocation) =>
            A.ViewModule.infoWhenLocation<a, b, A.View, c, d, e, f>().ViewInfo.Reader.Invoke(new M.ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>(environment.State, actionsLocation, environment.Identity, environment.Now, environment.Value));
    }
}
