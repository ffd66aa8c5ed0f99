/*
 * Registers the chat command service as scoped, so there is one instance per dependency-injection
 * scope.
 */
using Microsoft.Extensions.DependencyInjection;

namespace GarteNex.Mobile.App.Shared.Chat;

static class ServiceCollectionExtensions {
    public static IServiceCollection AddChat(this IServiceCollection services)
        => services.AddScoped<ICommandService, CommandService>();
}
