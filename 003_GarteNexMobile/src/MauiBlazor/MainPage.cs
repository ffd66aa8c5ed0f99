using Microsoft.AspNetCore.Components.WebView.Maui;

namespace GarteNex.Mobile.MauiBlazor;

/// <summary>
/// The app's only page: a web view showing the Blazor app, its root component Main at #app of the
/// host page wwwroot/index.html.
/// </summary>
public partial class MainPage : ContentPage
{
    public MainPage()
    {
        var blazorWebView = new BlazorWebView { HostPage = "wwwroot/index.html" };
        blazorWebView.RootComponents.Add(new RootComponent { Selector = "#app", ComponentType = typeof(Main) });
        Content = blazorWebView;
    }
}
