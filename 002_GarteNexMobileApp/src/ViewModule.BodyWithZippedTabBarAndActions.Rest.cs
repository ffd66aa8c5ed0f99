/*
 * BodyWithZippedTabBarAndActions holds the signed-in identity, a view-info builder and the
 * signed-in environment.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class BodyWithZippedTabBarAndActions<d, e, f, a, c, b>
    {
        public AuthenticatedIdentity identity;

        public ViewInfo.Builder dgj;

        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// The builder arrives as i and is stored in dgj. The type parameters end with c, b rather
        /// than b, c.
        /// </summary>
        internal BodyWithZippedTabBarAndActions(AuthenticatedIdentity identity, ViewInfo.Builder i, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.identity = identity;
            dgj = i;
            this.environment = environment;
        }
    }
}
