// Stand-in for Microsoft.AspNetCore.Components.WebView.Maui.IBlazorWebView (the MAUI BlazorWebView): a
// view showing Blazor components in a web page.
namespace Microsoft.AspNetCore.Components.WebView.Maui;

public interface IBlazorWebView
{
    string? HostPage { get; }

    RootComponentsCollection RootComponents { get; }
}
