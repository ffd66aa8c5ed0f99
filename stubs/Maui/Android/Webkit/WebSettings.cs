// Stand-in for Android.Webkit.WebSettings (Android): kept and not used, the browser has its own.
namespace Android.Webkit;

public sealed class WebSettings
{
    internal WebSettings()
    {
    }

    public bool JavaScriptEnabled { get; set; }

    public bool MediaPlaybackRequiresUserGesture { get; set; } = true;

    public MixedContentHandling MixedContentMode { get; set; }

    public bool SafeBrowsingEnabled { get; set; } = true;
}
