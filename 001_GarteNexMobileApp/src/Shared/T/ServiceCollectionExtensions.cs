/*
 * Registers the per-entity online handlers for this namespace, then the dispatcher that takes all
 * three through its constructor. It returns the same collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using GarteNex.Mobile.App.Shared.T.MobileUserSession;
using GarteNex.Mobile.App.Shared.T.OnlineMessage;
using GarteNex.Mobile.App.Shared.T.OnlineMessageList;

namespace GarteNex.Mobile.App.Shared.T;

internal static class ServiceCollectionExtensions
{
    public static IServiceCollection AddT(
        this IServiceCollection services
    )
    {
        services
            .AddMobileUserSession()
            .AddOnlineMessage()
            .AddOnlineMessageList()
            .AddScoped<EntityOnline>()
            ;

        return services;
    }
}
