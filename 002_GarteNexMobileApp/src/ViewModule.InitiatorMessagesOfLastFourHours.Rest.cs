/*
 * Holds the three values a step for an initiator's recent messages closes over: the view builder,
 * the initiator's key and a chat environment with a Unit location. The constructor only stores
 * them. The fields are public and not readonly, and the class is marked serializable.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class AppInitiatorMessagesOfLastFourHours
    {
        public ViewInfo.Builder dju;

        public GarteNex.Shared.Initiator.Key initiator;

        public ViewEnv environment;

        internal AppInitiatorMessagesOfLastFourHours(ViewInfo.Builder dju, GarteNex.Shared.Initiator.Key initiator, ViewEnv environment)
        {
            this.dju = dju;
            this.initiator = initiator;
            this.environment = environment;
        }
    }
}
