/*
 * Holds the session key, its versioned session state, a view builder and the app environment,
 * which the root view's notification-token step works from.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using SessionVersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AppSessionNotificationTokenUpdate
    {
        public GarteNex.Shared.MobileUserSession.Key session;
        public SessionVersionedState sessionVersionedState;
        public ViewInfo.Builder builder;
        public AppEnvironment environment;

        /// <summary>
        /// Copies its four arguments into the public fields without checking them, so a null
        /// builder or environment is stored as given and only fails where it is later used.
        /// </summary>
        internal AppSessionNotificationTokenUpdate(GarteNex.Shared.MobileUserSession.Key session, SessionVersionedState sessionVersionedState, ViewInfo.Builder builder, AppEnvironment environment)
        {
            this.session = session;
            this.sessionVersionedState = sessionVersionedState;
            this.builder = builder;
            this.environment = environment;
        }
    }
}
