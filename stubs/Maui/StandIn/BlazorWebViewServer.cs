// Stand-in: serves a BlazorWebView through ASP.NET Core on 127.0.0.1 (port GARTENEX_WEBVIEW_PORT,
// StandIn/DeviceSettings.cs), with interactive server rendering, for a browser to show. As in the MAUI
// web view, the app's wwwroot is served at "/", the host page at every other path, and each root
// component at its selector; the components get the app's own services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Extensions.FileProviders;
using Microsoft.Maui;

namespace StandIn;

internal static class BlazorWebViewServer
{
    private const string WebRootFolder = "wwwroot";

    private static readonly object gate = new();
    private static Uri? address;

    /// <summary>
    /// Starts serving on the first call and returns the page's address; a later web view shows the same
    /// page.
    /// </summary>
    public static Uri Serve(WebApplication web, IBlazorWebView view)
    {
        lock (gate)
        {
            if (address is not null)
            {
                return address;
            }
            var hostPage = (view.HostPage ?? throw new InvalidOperationException("The BlazorWebView has no HostPage.")).Replace('\\', '/');
            if (Path.GetDirectoryName(hostPage)?.Replace('\\', '/') != WebRootFolder)
            {
                throw new NotSupportedException($"The host page \"{hostPage}\" is not in the app's {WebRootFolder} folder.");
            }
            var files = AppFiles(web.Environment.WebRootFileProvider);
            var hostPageFile = files.GetFileInfo("/" + Path.GetFileName(hostPage));
            if (!hostPageFile.Exists)
            {
                throw new FileNotFoundException($"The host page \"{hostPage}\" is not among the app's static web assets.");
            }
            string html;
            using (var reader = new StreamReader(hostPageFile.CreateReadStream()))
            {
                html = reader.ReadToEnd();
            }
            var markup = HostPageMarkup.Parse(html, view.RootComponents);

            web.UseStaticFiles(new StaticFileOptions { FileProvider = files });
            web.UseAntiforgery();
            // Maps the circuit's hub and the Blazor script; the document has no routes of its own.
            web.MapRazorComponents<HostDocument>().AddInteractiveServerRenderMode();
            var parameters = new Dictionary<string, object?> { [nameof(HostDocument.Markup)] = markup };
            web.MapFallback(() => new RazorComponentResult<HostDocument>(parameters));
            web.StartAsync().GetAwaiter().GetResult();

            var listening = web.Urls.First();
            address = new Uri(listening.EndsWith('/') ? listening : listening + "/");
            return address;
        }
    }

    /// <summary>
    /// The app's wwwroot at "/": the web root, or the static web assets of the app's own project when it
    /// is referenced as a Razor class library (served under _content/{assembly}/), and the referenced
    /// libraries' files under _content/.
    /// </summary>
    private static IFileProvider AppFiles(IFileProvider webRoot)
    {
        var appAssembly = MauiApplication.Current.GetType().Assembly.GetName().Name;
        return new CompositeFileProvider(webRoot, new SubFolderFileProvider(webRoot, $"_content/{appAssembly}"));
    }

    private sealed class SubFolderFileProvider(IFileProvider inner, string folder) : IFileProvider
    {
        public IFileInfo GetFileInfo(string subpath) => inner.GetFileInfo(PathOf(subpath));

        public IDirectoryContents GetDirectoryContents(string subpath) => inner.GetDirectoryContents(PathOf(subpath));

        public Microsoft.Extensions.Primitives.IChangeToken Watch(string filter) => inner.Watch(PathOf(filter));

        private string PathOf(string subpath) => $"/{folder}/{subpath.TrimStart('/')}";
    }
}
