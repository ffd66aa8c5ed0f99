/*
 * Registers the mobile user session's versioned updates, with one instance per
 * dependency-injection scope.
 */
using Microsoft.Extensions.DependencyInjection;

namespace GarteNex.Mobile.App.Shared.T.MobileUserSession;

internal static class ServiceCollectionExtensions
{
  public static IServiceCollection AddMobileUserSession(this IServiceCollection services) => services
    .AddScoped<IVersionedUpdates, VersionedUpdates>();
}
