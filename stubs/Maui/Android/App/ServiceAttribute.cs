// Stand-in for Android.App.ServiceAttribute (Android): on a device it goes into the app's manifest.
using System;

namespace Android.App;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public sealed class ServiceAttribute : Attribute
{
    public bool Exported { get; set; }
}
