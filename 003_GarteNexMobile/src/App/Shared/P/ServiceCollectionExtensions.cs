/*
 * Adds only the mobile-user versioned updates and returns the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using GarteNex.Mobile.App.Shared.P.MobileUser;

namespace GarteNex.Mobile.App.Shared.P;

static class ServiceCollectionExtensions {
    public static IServiceCollection AddP(this IServiceCollection services) {
        return services.AddMobileUser();
    }
}
