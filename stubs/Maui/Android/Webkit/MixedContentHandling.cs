// Stand-in for Android.Webkit.MixedContentHandling (Android).
namespace Android.Webkit;

public enum MixedContentHandling
{
    AlwaysAllow = 0
}
