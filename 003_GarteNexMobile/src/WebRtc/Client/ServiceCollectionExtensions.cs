using Microsoft.Extensions.DependencyInjection;
using GarteNex.Platform.Mvu;
using InCall = GarteNex.Mobile.App.Actions.VideoCall.InCall;

namespace GarteNex.Mobile.WebRtc.Client;

internal static class ServiceCollectionExtensions
{
    /// <summary>
    /// Scoped, so the call phase and the WebRTC client of one web view scope share their streams. The
    /// in-call view's containers take the client's components for their templates.
    /// </summary>
    public static IServiceCollection AddWebRtc(this IServiceCollection services) =>
        services
            .AddScoped<ConnectionInfos>()
            .AddScoped<CallConnections>()
            .AddScoped<CallTerminations>()
            .AddSingleton(TypeLookupCase.OfGenericTypeDefinition(typeof(InCall.Template<>), typeof(InCallView<>)))
            .AddSingleton(TypeLookupCase.OfGenericTypeDefinition(typeof(InCall.Local.Template<>), typeof(LocalVideo<>)))
            .AddSingleton(TypeLookupCase.OfGenericTypeDefinition(typeof(InCall.Remote.Template<>), typeof(RemoteVideo<>)));
}
