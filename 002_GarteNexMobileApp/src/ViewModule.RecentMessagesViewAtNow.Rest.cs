/*
 * Holds what a recent-messages step for one initiator needs: the builder kept as dca, the
 * initiator key, and an environment whose location is Unit. The constructor sets all three once.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RecentInitiatorMessagesAtNow<d, e, f, a, b, c>
    {
        public ViewInfo.Builder dca;
        public GarteNex.Shared.Initiator.Key initiator;
        /// <summary>
        /// The location type is Unit here, so this step carries no screen location.
        /// </summary>
        public ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal RecentInitiatorMessagesAtNow(ViewInfo.Builder builder, GarteNex.Shared.Initiator.Key initiator, ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            dca = builder;
            this.initiator = initiator;
            this.environment = environment;
        }
    }
}
