/*
 * Two generic readers over the app environment: one gets the mobile user's versioned state through
 * EntityValue, the other wraps a location as a successful result.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using MobileUserState = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class EntityStateReader<d, e, f, a, b, c>
    {
        /// <summary>
        /// Delegates entirely to EntityValue with the stored reader and this environment; the Ok
        /// value pairs an Int64Version with the user state.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            EntityValue(reader, environment);
    }

    internal sealed partial class LocationResult<d, e, f, a, b, c>
    {
        /// <summary>
        /// ReturnOk wraps the value from ma's reader as the Ok case; the error types d, e and f are
        /// there only to match the chain this step joins.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            ReturnOk<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Location>(ma.Reader.Invoke(environment));
    }
}
