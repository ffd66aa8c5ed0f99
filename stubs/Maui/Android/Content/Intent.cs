// Stand-in for Android.Content.Intent (Android): an action, or the activity to start, and flags.
using System;

namespace Android.Content;

/// <summary>
/// The constructor taking a context ignores it here, whereas Android uses it to name the
/// component's package.
/// </summary>
public class Intent
{
    public Intent(string? action)
    {
        Action = action;
    }

    public Intent(Context packageContext, Type type)
    {
        Component = type;
    }

    public string? Action { get; private set; }

    internal Type? Component { get; }

    internal ActivityFlags Flags { get; private set; }

    public Intent AddFlags(ActivityFlags flags)
    {
        Flags |= flags;
        return this;
    }

    public Intent SetAction(string? action)
    {
        Action = action;
        return this;
    }

    public Intent SetFlags(ActivityFlags flags)
    {
        Flags = flags;
        return this;
    }
}
