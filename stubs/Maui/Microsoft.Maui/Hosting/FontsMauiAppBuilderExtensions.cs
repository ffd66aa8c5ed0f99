// Stand-in for Microsoft.Maui.Hosting.FontsMauiAppBuilderExtensions (.NET MAUI): the fonts of native
// views; the page in the browser loads its own, so they are taken and not used.
using System;

namespace Microsoft.Maui.Hosting;

public static class FontsMauiAppBuilderExtensions
{
    public static MauiAppBuilder ConfigureFonts(this MauiAppBuilder builder, Action<IFontCollection>? configureDelegate)
    {
        configureDelegate?.Invoke(new FontCollection());
        return builder;
    }

    private sealed class FontCollection : IFontCollection
    {
        public IFontCollection AddFont(string filename, string? alias) => this;
    }
}
