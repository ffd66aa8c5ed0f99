/*
 * Turns navigation into a stream of parsed locations. The stream starts with the current Uri and
 * continues with every LocationChanged location. Each location is made base-relative and given to
 * the subclass's Parse, and consecutive equal results are dropped.
 */
using Fills;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using System.Reactive.Linq;

namespace GarteNex.Platform.Mvu;

public abstract class NavigationLocations<T> : IObservable<T>
{
    private readonly IObservable<T> observable;

    protected abstract T Parse(string uri);

    protected NavigationLocations(NavigationManager navigationManager)
    {
        var by = Observable.FromEventPattern<LocationChangedEventArgs>(
            handler =>
            {
                navigationManager.LocationChanged += handler;
            },
            handler =>
            {
                navigationManager.LocationChanged -= handler;
            }).Select(
            eventPatter => eventPatter.EventArgs.Location);
        
        // The current Uri is read inside the lambda given to FillsObservable.Defer, not at
        // construction. ToBaseRelativePath strips the base, so base plus "items/3" becomes
        // "items/3", and it throws for URIs outside the base.
        observable = FillsObservable.Defer((navigationManager, by),
            tuple =>
                tuple.by.Prepend(tuple.navigationManager.Uri)).Select((this, navigationManager),
            (tuple, uri) => tuple.Item1.Parse(tuple.Item2.ToBaseRelativePath(uri))).
                DistinctUntilChanged().
                ShareReplay(1);
    }

    public IDisposable Subscribe(IObserver<T> observer) =>
        observable.Subscribe(observer);
}
