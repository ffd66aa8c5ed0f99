/*
 * Copies each mobile user's versioned state stream into one subject per scope, so other code can
 * watch the states of every key together. EntityOnline takes the stream its base class selects for
 * a key. Each subscriber receives that stream unchanged, and a second subscription tags every item
 * with the key and pushes it into the EntityOnlineVersionedStates subject. Both types are
 * registered as scoped, so every EntityOnline in a scope writes to the same subject.
 */
namespace GarteNex.Mobile.App.Shared.P.MobileUser
{
  using Fills;
  using Microsoft.Extensions.DependencyInjection;
  using GarteNex.Mobile.App.Shared.P.MobileUser;
  using GarteNex.P.MobileUser;
  using GarteNex.Platform.Domain;
  using GarteNex.Platform.Mvu;
  using GarteNex.Shared;
  using System;
  using System.Reactive.Disposables;
  using System.Reactive.Linq;
  using System.Reactive.Subjects;

  sealed internal class EntityOnline :
    VersionedStateEventEntityOnline<
      GarteNex.Shared.Initiator.Key,
      GarteNex.Mobile.App.Shared.State,
      GarteNex.Mobile.App.Shared.Event,
      Int64Version,
      State<GeorgianAddress>,
      Event<GeorgianAddress>,
      IVersionedUpdates,
      TStateEvent<GeorgianAddress>,
      GarteNex.Mobile.App.Shared.EntityTargetModule.P.MobileUser.TStoredEntityTarget>
  {
    private readonly EntityOnlineVersionedStates versionedStates;

    public EntityOnline(
      IVersionedUpdates versionedUpdates,
      EntityOnlineVersionedStates versionedStates)
      : base(versionedUpdates)
    {
      this.versionedStates = versionedStates;
    }

    protected override IObservable<Versioned<Int64Version, State<GeorgianAddress>>> VersionedStatesSelector(
      GarteNex.Shared.Initiator.Key key,
      IObservable<Versioned<Int64Version, State<GeorgianAddress>>> observable)
    {
      var selected = base.VersionedStatesSelector(key, observable);

      return
        FillsObservable.Create(
          (versionedStates, key, observable: selected),
          (arg, observer) =>
          {
            // The caller's own subscription is made first. The tagged copy below is a separate
            // subscription, so each subscriber causes the selected sequence to be subscribed
            // twice.
            var subscription = arg.observable.Subscribe(observer);

            try
            {
              var subscription2 =
                arg
                  .observable
                  .Select(versioned => Identified.OfValues(arg.key, versioned))
                  .Subscribe(arg.versionedStates.Subject.OnNext, _ => { });

              try
              {
                return
                  Disposable.Create(
                    (subscription, subscription2),
                    a =>
                    {
                      // The nested using statements dispose subscription2 before subscription, and
                      // subscription is still disposed if disposing subscription2 throws.
                      using (a.subscription)
                      using (a.subscription2)
                      {
                      }
                    });
              }
              catch
              {
                // If building the combined disposable fails, the tagged subscription is disposed
                // while the exception propagates.
                using (subscription2)
                {
                  throw;
                }
              }
            }
            catch
            {
              // If setting up the tagged copy fails, the caller's subscription is disposed before
              // the exception is rethrown, so nothing stays subscribed.
              using (subscription)
              {
                throw;
              }
            }
          },
          Hint.Of<Versioned<Int64Version, State<GeorgianAddress>>>());
    }
  }


  public sealed class EntityOnlineVersionedStates :
    IObservable<Identified<GarteNex.Shared.Initiator.Key, Versioned<Int64Version, State<GeorgianAddress>>>>,
    IDisposable
  {
    /// <summary>
    /// This is the sink that EntityOnline writes to. Being internal, only this assembly can push
    /// into it, while outside code reads through Subscribe.
    /// </summary>
    internal readonly Subject<
      Identified<
        GarteNex.Shared.Initiator.Key,
        Versioned<Int64Version, State<GeorgianAddress>>>> Subject =
      new Subject<
        Identified<
          GarteNex.Shared.Initiator.Key,
          Versioned<Int64Version, State<GeorgianAddress>>>>();

    public IDisposable Subscribe(
      IObserver<Identified<GarteNex.Shared.Initiator.Key, Versioned<Int64Version, State<GeorgianAddress>>>> observer)
    {
      return
        this.Subject.Subscribe(observer);
    }

    /// <summary>
    /// Disposing ends the subject for all of its subscribers. The container does this when the
    /// scope that owns it is disposed.
    /// </summary>
    public void Dispose() =>
      this.Subject.Dispose();
  }


  static class ServiceCollectionExtensions
  {
    public static Microsoft.Extensions.DependencyInjection.IServiceCollection AddMobileUser(this Microsoft.Extensions.DependencyInjection.IServiceCollection services) =>
      services
        .AddScoped<EntityOnline>()
        .AddScoped<EntityOnlineVersionedStates>();
  }
}
