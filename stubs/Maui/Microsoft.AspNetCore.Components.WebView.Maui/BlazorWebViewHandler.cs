// Stand-in for Microsoft.AspNetCore.Components.WebView.Maui.BlazorWebViewHandler (the MAUI BlazorWebView
// on Android): creates the web view, then serves its host page and root components through ASP.NET Core
// on 127.0.0.1 (StandIn/BlazorWebViewServer.cs), where a browser shows them.
using Android.Content;
using Microsoft.Maui.Hosting;
using StandIn;

namespace Microsoft.AspNetCore.Components.WebView.Maui;

public class BlazorWebViewHandler
{
    public Context? Context { get; private set; }

    public IBlazorWebView VirtualView { get; private set; } = null!;

    public global::Android.Webkit.WebView PlatformView { get; private set; } = null!;

    protected virtual global::Android.Webkit.WebView CreatePlatformView() => new(Context);

    internal void Connect(IBlazorWebView view, Context context, MauiApp app)
    {
        VirtualView = view;
        Context = context;
        PlatformView = CreatePlatformView();
        PlatformView.Url = BlazorWebViewServer.Serve(app.Web, view);
    }
}
