// Stand-in for Android.App.PendingIntentFlags (Android).
using System;

namespace Android.App;

[Flags]
public enum PendingIntentFlags
{
    Immutable = 0x04000000,
    UpdateCurrent = 0x08000000
}
