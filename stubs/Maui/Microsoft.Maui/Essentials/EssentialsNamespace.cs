// Stand-in for the namespace Microsoft.Maui.Essentials (.NET MAUI): the app's files import it and call
// nothing from it; this type makes the namespace exist.
namespace Microsoft.Maui.Essentials;

internal static class EssentialsNamespace
{
}
