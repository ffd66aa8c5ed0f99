// Stand-in for Android.Webkit.PermissionRequest (Android): a page's request for capture resources.
namespace Android.Webkit;

public abstract class PermissionRequest
{
    public const string ResourceAudioCapture = "android.webkit.resource.AUDIO_CAPTURE";
    public const string ResourceVideoCapture = "android.webkit.resource.VIDEO_CAPTURE";

    public abstract string[]? GetResources();

    public abstract void Grant(string[]? resources);

    public abstract void Deny();
}
