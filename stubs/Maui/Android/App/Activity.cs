// Stand-in for Android.App.Activity (Android): created and started by the launcher (StandIn.AndroidHost)
// as Android would, with its launch intent; permissions it asks for are allowed, as a user would.
using Android.Content;
using Android.OS;
using StandIn;

namespace Android.App;

public class Activity : Context
{
    public Intent? Intent { get; internal set; }

    protected internal virtual void OnCreate(Bundle? savedInstanceState)
    {
    }

    protected internal virtual void OnNewIntent(Intent? intent)
    {
    }

    public void RequestPermissions(string[] permissions, int requestCode)
    {
        DevicePermissions.Grant(permissions);
        DeviceOutput.Print("permissions", $"allowed {string.Join(", ", permissions)}");
    }
}
