/*
 * Builds the Android WebView behind the Blazor view and attaches a chrome client that answers web
 * permission requests. It also enables JavaScript, media playback without a user gesture and mixed
 * content, and turns Safe Browsing off.
 */
using Android.App;
using Android.Webkit;

using Microsoft.AspNetCore.Components.WebView.Maui;

namespace GarteNex.Mobile.MauiBlazor;

public class MauiBlazorWebViewHandler : BlazorWebViewHandler
{
    protected override global::Android.Webkit.WebView CreatePlatformView()
    {
        var webView = base.CreatePlatformView();
        // Context as Activity yields null when the context is not an Activity, and the chrome
        // client then stores null.
        webView.SetWebChromeClient(new MauiWebChromeClient(Context as Activity));
        webView.Settings.JavaScriptEnabled = true;
        webView.Settings.MediaPlaybackRequiresUserGesture = false;
        webView.Settings.MixedContentMode = MixedContentHandling.AlwaysAllow;
        webView.Settings.SafeBrowsingEnabled = false;
        
        return webView;
    }
}
