/*
 * Two readers over the authenticated environment with a Location slot. One reads the location and
 * asks OptionalLocationActions for that location's panel. The other runs a tab-bar reader and an
 * actions reader and pairs their values into one tuple.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then gives the panel of its actions, if it has any.
    /// </summary>
    internal sealed partial class ActionsFromLocation
    {
        /// <summary>
        /// Then gets the location reader's writer and a continuation; OptionalLocationActions is
        /// called with this same environment and the location that was read.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>> Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), location => OptionalLocationActions<Unit, Location, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(environment, location));
    }

    /// <summary>
    /// Runs the tab bar, then the optional actions panel, and pairs them.
    /// </summary>
    internal sealed partial class TabBarAndActions
    {
        /// <summary>
        /// ma's reader runs first, because its result is Pair's argument; mb's reader sits inside a
        /// lambda, so it runs only when Pair calls it.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, AppError>> Invoke(AppEnvironment environment) =>
            Pair(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment));
    }
}
