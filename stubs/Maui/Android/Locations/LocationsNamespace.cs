// Stand-in for the namespace Android.Locations (Android): the app's files import it and call nothing
// from it; this type makes the namespace exist.
namespace Android.Locations;

internal static class LocationsNamespace
{
}
