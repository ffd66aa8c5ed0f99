/*
 * Keeps the authenticated identity and app environment that the body-or-profile-form step for a
 * user's state works from. The constructor copies both into public fields without checks, so nulls
 * are stored as given.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using IdentityEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;

    public static partial class ViewModule
    {
        internal sealed partial class AppBodyOrProfileFormForUserState
        {
            public AuthenticatedIdentity authenticatedIdentity;
            public IdentityEnvironment environment;

            internal AppBodyOrProfileFormForUserState(AuthenticatedIdentity authenticatedIdentity, IdentityEnvironment environment)
            {
                this.authenticatedIdentity = authenticatedIdentity;
                this.environment = environment;
            }
        }
    }
}
