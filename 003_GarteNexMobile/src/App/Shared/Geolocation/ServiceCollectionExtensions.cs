/*
 * Registers the geolocation command service as a singleton, so one instance serves the whole
 * container.
 */
using Microsoft.Extensions.DependencyInjection;

namespace GarteNex.Mobile.App.Shared.Geolocation;

static class ServiceCollectionExtensions {
    public static IServiceCollection AddGeolocation (this IServiceCollection services) =>
        services.AddSingleton<ICommandService, CommandService>();
}
