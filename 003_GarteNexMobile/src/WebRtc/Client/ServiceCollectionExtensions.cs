using Microsoft.Extensions.DependencyInjection;

namespace GarteNex.Mobile.WebRtc.Client;

internal static class ServiceCollectionExtensions
{
    /// <summary>
    /// Scoped, so the call phase and the WebRTC client of one web view scope share their streams.
    /// The video call is hidden in the app, so no media client is added here.
    /// </summary>
    public static IServiceCollection AddWebRtc(this IServiceCollection services) =>
        services
            .AddScoped<ConnectionInfos>()
            .AddScoped<CallConnections>()
            .AddScoped<CallTerminations>();
}
