// Stand-in for Microsoft.Maui.Controls.Hosting.AppHostBuilderExtensions (.NET MAUI): the app type is
// registered as the one Application, which the activity resolves to show its main page.
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Controls.Hosting;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder)
        where TApp : Application
    {
        builder.Services.TryAddSingleton<Application, TApp>();
        return builder;
    }
}
