// Stand-in for Microsoft.AspNetCore.Components.WebView.Maui.RootComponentsCollection (the MAUI
// BlazorWebView).
using System.Collections.ObjectModel;

namespace Microsoft.AspNetCore.Components.WebView.Maui;

public class RootComponentsCollection : ObservableCollection<RootComponent>
{
}
