namespace GarteNex.Mobile.MauiBlazor;

/// <summary>
/// The app's Android application: Android creates it when the app's process starts, and MAUI builds
/// the app from MauiProgram.
/// </summary>
public class MainApplication : MauiApplication
{
    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
