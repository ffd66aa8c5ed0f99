// Stand-in for Android.Webkit.WebChromeClient (Android): by default a page's permission request is denied.
namespace Android.Webkit;

public class WebChromeClient
{
    public virtual void OnPermissionRequest(PermissionRequest? request)
    {
        request?.Deny();
    }
}
