/*
 * Answers WebView media permission requests. It grants only the camera and microphone resources
 * whose Android runtime permission the app already holds.
 */
using Android.App;
using Android.Webkit;
using Permission = Android.Content.PM.Permission;

namespace GarteNex.Mobile.MauiBlazor;

public class MauiWebChromeClient : WebChromeClient
{
    private readonly Activity activity;

    public MauiWebChromeClient(Activity? activity)
    {
        this.activity = activity!;
    }

    public override void OnPermissionRequest(PermissionRequest? request)
    {
        var grantPermissions = new List<string>();
        foreach (var resource in request!.GetResources()!)
        {
            // Resource kinds other than video and audio capture are never added, so they are left
            // out of any grant.
            switch (resource)
            {
                case PermissionRequest.ResourceVideoCapture:
                    if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(activity!, Android.Manifest.Permission.Camera) == Permission.Granted)
                    {
                        grantPermissions.Add(resource);
                    }
                    break;
                case PermissionRequest.ResourceAudioCapture:
                    if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(activity!, Android.Manifest.Permission.RecordAudio) == Permission.Granted)
                    {
                        grantPermissions.Add(resource);
                    }
                    break;
            }
        }

        // Partial grants are possible. For example, a request for video and audio with only Camera
        // granted grants video alone. If nothing qualifies, the whole request is denied.
        if (grantPermissions.Count > 0)
        {
            request.Grant(grantPermissions.ToArray());
        }
        else
        {
            request.Deny();
        }
    }
}
