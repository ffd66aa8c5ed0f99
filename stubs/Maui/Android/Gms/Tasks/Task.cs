// Stand-in for Android.Gms.Tasks.Task (Google Play services): a finished task, whose listeners are
// called as soon as they are added.
namespace Android.Gms.Tasks;

public abstract class Task : Java.Lang.Object
{
    public abstract Task AddOnSuccessListener(IOnSuccessListener listener);

    public abstract Task AddOnFailureListener(IOnFailureListener listener);

    internal static Task FromResult(Java.Lang.Object result) => new Finished(result, null);

    internal static Task FromException(Java.Lang.Exception exception) => new Finished(null, exception);

    private sealed class Finished(Java.Lang.Object? result, Java.Lang.Exception? exception) : Task
    {
        /// <summary>
        /// Calls the listener on the caller's thread before returning, where Android posts it to
        /// the main thread.
        /// </summary>
        public override Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            if (exception is null)
            {
                listener.OnSuccess(result);
            }
            return this;
        }

        public override Task AddOnFailureListener(IOnFailureListener listener)
        {
            if (exception is not null)
            {
                listener.OnFailure(exception);
            }
            return this;
        }
    }
}
