// Stand-in for Android.App.Application (Android): the app object, created and started by the launcher
// (StandIn.AndroidHost) as Android does when the app's process starts.
using Android.Content;

namespace Android.App;

public class Application : Context
{
    /// <summary>
    /// The application's context: the application object once started.
    /// </summary>
    public static Context Context { get; private set; } = null!;

    internal void Start()
    {
        Context = this;
        OnCreate();
    }

    internal virtual void OnCreate()
    {
    }
}
