/*
 * InitiatorMessagesOfLastFourHours is marked serializable and holds a builder, the initiator's key
 * and the chat environment.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [global::System.Serializable]
    internal sealed partial class InitiatorMessagesOfLastFourHours<b, e, f, g, c, d>
    {
        public ViewInfo.Builder czc;

        public GarteNex.Shared.Initiator.Key initiator;

        /// <summary>
        /// The location slot is Unit, so this environment carries no screen location.
        /// </summary>
        public ViewEnvironment<State, global::Microsoft.FSharp.Core.Unit, AuthenticatedIdentity, global::System.DateTimeOffset, AppViewEnvironmentValue<b>> environment;
    }
}
