// Stand-in for Microsoft.Maui.Hosting.MauiApp (.NET MAUI): the built app, whose services are those of
// the ASP.NET Core application that serves the web view, so one root provider backs both.
using System;
using Microsoft.AspNetCore.Builder;

namespace Microsoft.Maui.Hosting;

public sealed class MauiApp
{
    internal MauiApp(WebApplication web)
    {
        Web = web;
    }

    internal WebApplication Web { get; }

    internal IServiceProvider Services => Web.Services;

    public static MauiAppBuilder CreateBuilder() => new();
}
