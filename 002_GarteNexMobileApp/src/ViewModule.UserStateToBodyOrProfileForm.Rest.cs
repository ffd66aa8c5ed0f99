/*
 * Keeps an authenticated identity beside an environment whose identity slot is still the general
 * Identity.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class BodyOrProfileFormForVersionedUser<d, e, f, a, c, b>
    {
        public AuthenticatedIdentity authenticatedIdentity;
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// Stores both values as given, with no checks.
        /// </summary>
        internal BodyOrProfileFormForVersionedUser(AuthenticatedIdentity authenticatedIdentity, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.authenticatedIdentity = authenticatedIdentity;
            this.environment = environment;
        }
    }
}
