/*
 * Reads the location and runs the signed-out screen there, with the generic slots fixed to the
 * app's concrete types.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then shows the signed-out view with the location's actions panel (SignedOutScreenAtLocationForViewReader).
    /// </summary>
    internal sealed partial class WhenNotAuthenticatedViewReader
    {
        /// <summary>
        /// A new SignedOutScreenAtLocationForViewReader is created for each location from the
        /// stored valueViewInfo, the builder and this call's environment. Its last two type
        /// arguments are MVOption&lt;Never&gt; then Location, in that order.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new SignedOutScreenAtLocationForViewReader<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Shared.Location>(valueViewInfo, builder, environment).Invoke(location));
    }
}
