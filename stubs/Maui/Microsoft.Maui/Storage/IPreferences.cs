// Stand-in for Microsoft.Maui.Storage.IPreferences (.NET MAUI Essentials).
namespace Microsoft.Maui.Storage;

public interface IPreferences
{
    T Get<T>(string key, T defaultValue, string? sharedName = null);

    void Set<T>(string key, T value, string? sharedName = null);
}
