/*
 * Composes the MAUI app. It registers the app type, one font and the Blazor WebView, and swaps in
 * the custom WebView handler. It then fills the service container with Android-specific services
 * and the shared app services before building.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Chat;
using GarteNex.Mobile.App.Shared.Geolocation;
using GarteNex.Mobile.App.Shared.MainPage;
using GarteNex.Mobile.App.Shared.P;
using GarteNex.Mobile.App.Shared.Pages;
using GarteNex.Mobile.App.Shared.T;
using GarteNex.Mobile.MauiBlazor.Shared;
using GarteNex.Mobile.WebRtc.Client;

namespace GarteNex.Mobile.MauiBlazor;

// Inside the namespace, so that AddAuthentication is the app's own, not ASP.NET Core's.
using GarteNex.Mobile.App.Shared.Authentication;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = Microsoft.Maui.Hosting.MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular"));
        builder.Services.AddMauiBlazorWebView();
        builder.ConfigureMauiHandlers(
            handlers =>
            {
                // Replaces the default handler so every Blazor WebView gets the custom settings
                // and chrome client.
                handlers.AddHandler<Microsoft.AspNetCore.Components.WebView.Maui.IBlazorWebView,
                    GarteNex.Mobile.MauiBlazor.MauiBlazorWebViewHandler>();
            });

        AddPlatformServices(builder.Services);
        return builder.Build();
    }

    static void AddPlatformServices(IServiceCollection services)
    {
        services.AddSingleton<IAndroid, AndroidYes>();

        // Shared services are registered between the Android-specific singleton and the video-call
        // services; the returned collection only serves chaining.
        AddServices(services);
        
        services.AddScoped<IVideoCallCommandService, VideoCallCommandService>();
        services.AddScoped<IVideoCallCommandServiceCallPhase, VideoCallCommandServiceCallPhase>();
        services.AddScoped<IOpenLocationSettings, OpenLocationSettings>();
        services.AddWebRtc();

        services.AddSingleton<NotificationTokens>();
        // Forwarding registration, so the interface resolves to the same singleton
        // NotificationTokens instance rather than a second one.
        services.AddSingleton<INotificationTokens>(provider => provider.GetRequiredService<NotificationTokens>());

        services.AddSingleton<MainPage>();
    }

    static IServiceCollection AddServices(IServiceCollection services)
    {
        // Identities and IIdentities are registered as a scoped pair with forwarding, so within
        // one scope both resolve to one instance.
        services
            .AddAppClient()
            .AddScoped<MvuApp.ILocations, Locations>()
            .AddScoped<Identities>()
            .AddScoped<MvuApp.IIdentities>(provider => provider.GetRequiredService<Identities>())
            .AddScoped<MvuApp.IInfrastructure, Infrastructure>()
            .AddScoped<ILanguages, Languages>()
            .AddScoped<INotificationTokenService, NotificationTokenService>()
            .AddAuthentication()
            .AddChat()
            .AddGeolocation()
            .AddMainPage()
            .AddP()
            .AddPages()
            .AddT();
        services
            .AddScoped<EntityStorage>()
            .AddScoped<MvuApp.ICommandHandler, EntityStorageCommandHandler>();
        services.AddScoped<AppHubConnections>();
        // Singleton, because MainActivity resolves it from the root provider; the app then sees
        // the same stack in every scope.
        services.AddSingleton<LaunchLocations>();
        return services;
    }
}
