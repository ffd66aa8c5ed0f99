// Stand-in for Android.App.IntentFilterAttribute (Android): on a device it goes into the app's manifest.
using System;

namespace Android.App;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public sealed class IntentFilterAttribute : Attribute
{
    public IntentFilterAttribute(string[] actions)
    {
        Actions = actions;
    }

    public string[] Actions { get; }
}
