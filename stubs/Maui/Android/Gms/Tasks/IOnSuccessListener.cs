// Stand-in for Android.Gms.Tasks.IOnSuccessListener (Google Play services).
namespace Android.Gms.Tasks;

public interface IOnSuccessListener
{
    void OnSuccess(Java.Lang.Object? result);
}
