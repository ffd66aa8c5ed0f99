// Stand-in for Microsoft.Maui.Hosting.MauiAppBuilder (.NET MAUI). The app registers its services on the
// service collection of an ASP.NET Core application, which serves the BlazorWebView on 127.0.0.1, so
// the services reach the Blazor components.
using System;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using StandIn;

namespace Microsoft.Maui.Hosting;

public sealed class MauiAppBuilder
{
    private readonly WebApplicationBuilder web;

    internal MauiAppBuilder()
    {
        web = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        // The static files of the app and of the Razor class libraries it references.
        web.WebHost.UseStaticWebAssets();
        web.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, DeviceSettings.WebViewPort));
        // As in MAUI, the provider validates neither scopes nor registrations.
        web.Host.UseDefaultServiceProvider(options =>
        {
            options.ValidateScopes = false;
            options.ValidateOnBuild = false;
        });
        web.Logging.SetMinimumLevel(LogLevel.Warning);
        // Keys kept unencrypted on a development machine are no news here.
        web.Logging.AddFilter("Microsoft.AspNetCore.DataProtection", LogLevel.Error);
    }

    public IServiceCollection Services => web.Services;

    public MauiApp Build() => new(web.Build());
}
