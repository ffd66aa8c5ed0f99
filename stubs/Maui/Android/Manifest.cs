// Stand-in for Android.Manifest (Android): the permission names the app asks for.
namespace Android;

public sealed class Manifest
{
    public sealed class Permission
    {
        public const string Camera = "android.permission.CAMERA";
        public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        public const string RecordAudio = "android.permission.RECORD_AUDIO";
        public const string UseSip = "android.permission.USE_SIP";
    }
}
