/*
 * Registers the pages command service as scoped, one instance per dependency-injection scope.
 */
using Microsoft.Extensions.DependencyInjection;

namespace GarteNex.Mobile.App.Shared.Pages;

static class ServiceCollectionExtensions {
    public static IServiceCollection AddPages(this IServiceCollection services)
        => services.AddScoped<ICommandService, CommandService>();
}
