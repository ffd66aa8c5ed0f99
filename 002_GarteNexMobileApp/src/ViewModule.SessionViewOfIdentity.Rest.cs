/*
 * Keeps a ViewInfo.Builder, named dln, together with the view environment in one partial class;
 * the Env alias fixes that environment to the shared State, Location, Identity, a DateTimeOffset
 * clock and a unit app value.
 */
namespace GarteNex.Mobile.App;

using GarteNex.Platform.Mvu;
using Env = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;

public static partial class ViewModule
{
    internal sealed partial class AppSessionScreenForIdentity
    {
        public ViewInfo.Builder dln;

        public Env environment;

        internal AppSessionScreenForIdentity(ViewInfo.Builder dln, Env environment)
        {
            this.dln = dln;
            this.environment = environment;
        }
    }
}
