// Stand-in for Android.Content.ActivityFlags (Android).
using System;

namespace Android.Content;

[Flags]
public enum ActivityFlags
{
    ClearTop = 0x04000000,
    NewTask = 0x10000000,
    SingleTop = 0x20000000
}
