// Stand-in for Microsoft.Maui.MauiAppCompatActivity (.NET MAUI on Android): the activity that shows the
// app's main page. The view of a ContentPage gets the handler mapped for it, as in MAUI, which for a
// BlazorWebView serves the web view's page in a browser.
using System;
using Android.OS;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using StandIn;

namespace Microsoft.Maui;

public class MauiAppCompatActivity : global::Android.App.Activity
{
    /// <summary>
    /// The handler of the main page's view, once the activity is created.
    /// </summary>
    internal BlazorWebViewHandler? ContentHandler { get; private set; }

    protected internal override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        var application = MauiApplication.Current;
        if (application.Application.MainPage is ContentPage { Content: { } view })
        {
            var handlerType = HandlerRegistration.HandlerTypeOf(application.Services, view)
                ?? throw new InvalidOperationException($"No handler is mapped for {view.GetType()}.");
            var handler = (BlazorWebViewHandler)ActivatorUtilities.CreateInstance(application.Services, handlerType);
            handler.Connect((IBlazorWebView)view, this, application.App);
            ContentHandler = handler;
        }
    }
}
