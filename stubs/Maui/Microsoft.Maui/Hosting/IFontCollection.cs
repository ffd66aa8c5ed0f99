// Stand-in for Microsoft.Maui.Hosting.IFontCollection (.NET MAUI): fonts are the browser's business here.
namespace Microsoft.Maui.Hosting;

public interface IFontCollection
{
    IFontCollection AddFont(string filename, string? alias);
}
