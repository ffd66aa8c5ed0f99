// Stand-in for Android.Gms.Tasks.IOnFailureListener (Google Play services).
namespace Android.Gms.Tasks;

public interface IOnFailureListener
{
    void OnFailure(Java.Lang.Exception e);
}
