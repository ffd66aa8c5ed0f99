// Stand-in for Android.Webkit.WebView (Android): the web view's page is served on 127.0.0.1 and shown
// in a browser, which runs its scripts and asks for camera and microphone itself, so the settings and
// the chrome client are kept and not used.
using System;
using Android.Content;

namespace Android.Webkit;

public class WebView
{
    internal WebView(Context? context)
    {
    }

    public WebSettings Settings { get; } = new();

    internal WebChromeClient? ChromeClient { get; private set; }

    /// <summary>
    /// The address of the page that the web view shows, once loaded.
    /// </summary>
    internal Uri? Url { get; set; }

    public void SetWebChromeClient(WebChromeClient? client)
    {
        ChromeClient = client;
    }
}
