// Stand-in for Microsoft.AspNetCore.Components.WebView.Maui.BlazorWebView (the MAUI BlazorWebView): the
// host page (a path under the app's wwwroot, such as "wwwroot/index.html") and the root components to
// show in it at their selectors.
using Microsoft.Maui.Controls;

namespace Microsoft.AspNetCore.Components.WebView.Maui;

public class BlazorWebView : View, IBlazorWebView
{
    public string? HostPage { get; set; }

    public RootComponentsCollection RootComponents { get; } = new();
}
