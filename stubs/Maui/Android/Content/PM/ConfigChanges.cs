// Stand-in for Android.Content.PM.ConfigChanges (Android).
using System;

namespace Android.Content.PM;

/// <summary>
/// Holds only some of Android's flags.
/// </summary>
[Flags]
public enum ConfigChanges
{
    Orientation = 0x0080,
    ScreenLayout = 0x0100,
    UiMode = 0x0200,
    ScreenSize = 0x0400,
    SmallestScreenSize = 0x0800,
    Density = 0x1000
}
