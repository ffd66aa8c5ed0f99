// Part of the stand-in for the app's hub server (see Program.cs).
using System.Net;
using GarteNex.Platform.Serialization;

namespace HubServer;

/// <summary>
/// Builds the server: the hub at /app-hub on 127.0.0.1 at the settings' port (0: a free one),
/// speaking SignalR's JSON protocol with the app's own JsonHelper.Options.
/// </summary>
public static class AppHubServer
{
    public const string Path = "/app-hub";

    public static WebApplication Create(HubSettings settings)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, settings.Port));
        builder.Services
            .AddSingleton(settings)
            .AddSingleton<Sessions>()
            .AddSingleton<Profiles>()
            .AddSingleton<Messages>()
            .AddSingleton<Pushes>();
        builder.Services
            .AddSignalR()
            .AddJsonProtocol(options => options.PayloadSerializerOptions = JsonHelper.Options);
        var app = builder.Build();
        app.MapHub<AppHub>(Path);
        return app;
    }
}
