// Stand-in for Android.OS.Bundle (Android): saved state; the launcher starts activities without any.
namespace Android.OS;

public sealed class Bundle
{
}
