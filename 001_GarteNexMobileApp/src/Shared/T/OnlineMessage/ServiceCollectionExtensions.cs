/*
 * Registers the single-message online handler as scoped, so each container scope gets one
 * instance.
 */
using Microsoft.Extensions.DependencyInjection;

namespace GarteNex.Mobile.App.Shared.T.OnlineMessage;

internal static class ServiceCollectionExtensions
{
    public static IServiceCollection AddOnlineMessage(
        this IServiceCollection services
        )
    {
        services.AddScoped<EntityOnline>();

        return services;
    }
}
