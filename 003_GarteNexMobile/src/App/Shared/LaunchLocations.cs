/*
 * Relays locations passed to Push to subscribers. The replay subject keeps the latest location, so
 * one pushed before anyone subscribes is still delivered to them.
 */
using System;
using System.Reactive.Subjects;
using Fills;

namespace GarteNex.Mobile.App.Shared;

internal sealed class LaunchLocations : IObservable<Location>, IDisposable
{
  private readonly IObservable<Location> observable;
  private readonly ReplaySubject<Location> subject = new ReplaySubject<Location>(1);

  public LaunchLocations()
  {
    observable = ((IObservable<Location>)subject).ShareReplay(1);
  }

  public IDisposable Subscribe(IObserver<Location> observer) => observable.Subscribe(observer);

  public void Push(Location location) => subject.OnNext(location);

  public void Dispose()
  {
    using (subject) { }
  }
}
