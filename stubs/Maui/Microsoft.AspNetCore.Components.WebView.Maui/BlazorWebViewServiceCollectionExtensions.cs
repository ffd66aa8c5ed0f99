// Stand-in for Microsoft.Extensions.DependencyInjection.BlazorWebViewServiceCollectionExtensions (the MAUI
// BlazorWebView): the components' services are those of ASP.NET Core's interactive server rendering,
// and a BlazorWebView is shown by BlazorWebViewHandler unless the app maps another handler.
using Microsoft.AspNetCore.Components.WebView.Maui;
using StandIn;

namespace Microsoft.Extensions.DependencyInjection;

public static class BlazorWebViewServiceCollectionExtensions
{
    public static IServiceCollection AddMauiBlazorWebView(this IServiceCollection services)
    {
        services.AddRazorComponents().AddInteractiveServerComponents();
        services.AddSingleton(new HandlerRegistration(typeof(IBlazorWebView), typeof(BlazorWebViewHandler)));
        return services;
    }
}
