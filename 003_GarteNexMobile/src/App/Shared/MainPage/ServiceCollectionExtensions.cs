/*
 * Registers the call, SOS and video call command services, each as a scoped implementation of its
 * interface.
 */
namespace GarteNex.Mobile.App.Shared.MainPage;

using Microsoft.Extensions.DependencyInjection;

internal static class ServiceCollectionExtensions
{
    public static IServiceCollection AddMainPage(this IServiceCollection services) =>
        services.AddScoped<ICallCommandService, CallCommandService>().AddScoped<ISosCommandService, SosCommandService>().AddScoped<IVideoCallCommandService, VideoCallCommandService>();
}
