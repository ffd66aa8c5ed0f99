// Stand-in for Microsoft.Maui.MauiApplication (.NET MAUI on Android): the Android application of a MAUI
// app. When Android (here the launcher, StandIn.AndroidHost) starts it, it builds the app from
// CreateMauiApp and creates the app's Application.
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui;

public abstract class MauiApplication : global::Android.App.Application
{
    protected MauiApplication()
    {
        Current = this;
    }

    public static MauiApplication Current { get; private set; } = null!;

    public IServiceProvider Services { get; private set; } = null!;

    internal MauiApp App { get; private set; } = null!;

    internal Controls.Application Application { get; private set; } = null!;

    protected internal abstract MauiApp CreateMauiApp();

    internal override void OnCreate()
    {
        App = CreateMauiApp();
        Services = App.Services;
        Application = Services.GetRequiredService<Controls.Application>();
        base.OnCreate();
    }
}
