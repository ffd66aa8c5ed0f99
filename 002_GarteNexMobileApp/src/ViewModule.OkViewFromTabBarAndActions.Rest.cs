/*
 * Runs the tab bar and actions step against the authenticated environment. Its pair of tab bar and
 * optional actions panel then goes to a new OkViewFromTabBarAndActionsPair, built from the stored
 * identity, builder and body and the same environment.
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
    /// Runs the tab bar and actions step, then OkViewFromTabBarAndActionsPair on the pair.
    /// </summary>
    internal sealed partial class OkViewAfterTabBarAndActions<a, b, e, f, g, c, d, h>
    {
        /// <summary>
        /// The environment's identity type is AuthenticatedIdentity, so this step can run only with
        /// a signed-in environment. The same environment reaches both the reader and the pair step.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Identified<a, OkView>, h>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>> environment) =>
            Then(reader.Reader.Invoke(environment), pair => new OkViewFromTabBarAndActionsPair<a, b, e, f, g, c, d, h>(identity, builder, body, environment).Invoke(pair));
    }
}
