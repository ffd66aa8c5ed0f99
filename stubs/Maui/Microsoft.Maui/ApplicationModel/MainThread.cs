// Stand-in for Microsoft.Maui.ApplicationModel.MainThread (.NET MAUI Essentials): the stand-in device has
// no UI thread of its own, so the work runs at once on the calling thread (as on a device when called
// from the main thread), and its failure is the returned task's.
using System;
using System.Threading.Tasks;

namespace Microsoft.Maui.ApplicationModel;

public static class MainThread
{
    public static Task InvokeOnMainThreadAsync(Action action)
    {
        try
        {
            action();
            return Task.CompletedTask;
        }
        catch (Exception exception)
        {
            return Task.FromException(exception);
        }
    }

    public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
    {
        try
        {
            return funcTask();
        }
        catch (Exception exception)
        {
            return Task.FromException(exception);
        }
    }

    public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
    {
        try
        {
            return funcTask();
        }
        catch (Exception exception)
        {
            return Task.FromException<T>(exception);
        }
    }
}
