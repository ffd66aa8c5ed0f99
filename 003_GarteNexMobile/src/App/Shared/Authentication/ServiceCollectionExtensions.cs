/*
 * Registers CommandService as the scoped ICommandService implementation.
 */
namespace GarteNex.Mobile.App.Shared.Authentication;

using Microsoft.Extensions.DependencyInjection;

internal static class ServiceCollectionExtensions
{
    public static IServiceCollection AddAuthentication(this IServiceCollection services) =>
        services.AddScoped<ICommandService, CommandService>();
}
