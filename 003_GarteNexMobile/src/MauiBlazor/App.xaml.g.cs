namespace GarteNex.Mobile.MauiBlazor;

/// <summary>
/// What MAUI's XAML build makes of App.xaml. App.xaml holds only the native resources (the page
/// colours and the Label and Button styles) and Android's soft input mode; the app shows no native
/// controls, only its web view, so nothing of it applies here and InitializeComponent loads nothing.
/// </summary>
public partial class App
{
    private void InitializeComponent()
    {
    }
}
