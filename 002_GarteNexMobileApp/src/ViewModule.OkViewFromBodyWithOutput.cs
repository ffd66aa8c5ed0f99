/*
 * Defines an F# function value that maps a body view paired with a view output to a writer over
 * that output, whose result nests an identified OK view or an error; the constructor stores the
 * identity, view-info builder and environment it carries.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RenderOkViewFromBodyAndOutput<a, b, e, f, g, c, d, h> : FSharpFunc<(Body.View, ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>),
            Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Identified<a, OkView>, h>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// No argument is checked here, so each is stored as given.
        /// </summary>
        internal RenderOkViewFromBodyAndOutput(a identity, ViewInfo.Builder i, ViewEnvironment<GarteNex.Mobile.App.Shared.State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment)
        {
            this.identity = identity;
            this.czv = i;
            this.environment = environment;
        }
    }
}
