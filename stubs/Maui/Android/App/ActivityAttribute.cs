// Stand-in for Android.App.ActivityAttribute (Android): on a device it goes into the app's manifest;
// here the launcher starts the activity itself.
using System;
using Android.Content.PM;

namespace Android.App;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public sealed class ActivityAttribute : Attribute
{
    public string? Theme { get; set; }

    public bool MainLauncher { get; set; }

    public ConfigChanges ConfigurationChanges { get; set; }
}
