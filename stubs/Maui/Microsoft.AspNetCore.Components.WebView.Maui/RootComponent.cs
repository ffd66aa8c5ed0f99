// Stand-in for Microsoft.AspNetCore.Components.WebView.Maui.RootComponent (the MAUI BlazorWebView): a
// component shown in the host page at the element that the selector names ("#id").
using System;

namespace Microsoft.AspNetCore.Components.WebView.Maui;

public class RootComponent
{
    public string? Selector { get; set; }

    public Type? ComponentType { get; set; }
}
