/*
 * Registers versioned mobile-user state updates per scope. The class adds nothing but a
 * constructor, so all behaviour comes from the generic SignalR base.
 */
using Microsoft.Extensions.DependencyInjection;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared.P.MobileUser
{
    static class ServiceCollectionExtensions {
        public static IServiceCollection AddMobileUser(this IServiceCollection services)
            => services.AddScoped<IVersionedUpdates, VersionedUpdates>();
    }

    sealed class VersionedUpdates : SignalRVersionedUpdates<GarteNex.Shared.Initiator.Key, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>, GarteNex.P.MobileUser.Event<GarteNex.Shared.GeorgianAddress>, Int64Version, GarteNex.P.MobileUser.TStateEvent<GarteNex.Shared.GeorgianAddress>>, IVersionedUpdates
    {
        /// <summary>
        /// Passes the hub connections and the hub method name for key-based mobile-user state
        /// updates to the base.
        /// </summary>
        public VersionedUpdates(AppHubConnections hubConnections): base(hubConnections, "TMobileUserStateUpdatesByKey") { }
    }
}
