/*
 * Delays each element by a fixed time, one after another. Each element becomes an inner observable
 * awaiting a cancellable Task.Delay, and Concat runs them in order, so unsubscribing cancels the
 * pending wait.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Fills;

namespace GarteNex.Platform.Mvu;

public static class SafeObservableExtensions
{
    public static IObservable<TElement> DelaySafe<TElement>(
        this IObservable<TElement> observable,
        TimeSpan timeSpan) =>
        observable
            .Select(timeSpan, (timeSpan, element) =>
            {
                return Observable.FromAsync(async (cancellationToken) =>
                {
                    await Task.Delay(timeSpan, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                    return element;
                });
            })
            .Catch((Exception exception) =>
            {
                // A source error is queued as an inner sequence, so it surfaces only after earlier
                // delays finish.
                return Observable.Return(Observable.Throw<TElement>(exception));
            })
            .Concat();
}
