/*
 * Copies each mobile user session's versioned state stream, identified by Key and carrying
 * State<Unit, Token>, into one subject per scope. EntityOnline wraps the stream its base class
 * selects for a key. Each subscriber gets that stream as is, and a second subscription wraps every
 * item with the key and pushes it into EntityOnlineVersionedStates. Scoped registration makes
 * every EntityOnline in a scope feed the same subject, and readers of that subject see all keys
 * together.
 */
namespace GarteNex.Mobile.App.Shared.T.MobileUserSession
{
  using Fills;
  using Microsoft.Extensions.DependencyInjection;
  using GarteNex.Mobile.App.Shared.T.MobileUserSession;
  using GarteNex.Platform.Domain;
  using GarteNex.Platform.Mvu;
  using static GarteNex.Shared.MobileUserSession;
  using GarteNex.T.MobileUserSession;
  using Microsoft.FSharp.Core;
  using System;
  using System.Reactive.Disposables;
  using System.Reactive.Linq;
  using System.Reactive.Subjects;

  internal sealed class EntityOnline :
    VersionedStateEventEntityOnline<
      Key,
      GarteNex.Mobile.App.Shared.State,
      GarteNex.Mobile.App.Shared.Event,
      Int64Version,
      State<Unit, Token>,
      Event<Unit, Token>,
      IVersionedUpdates,
      TStateEvent<Unit, Token>,
      GarteNex.Mobile.App.Shared.EntityTargetModule.T.MobileUserSession.TStoredEntityTarget>
  {
    private readonly EntityOnlineVersionedStates versionedStates;

    public EntityOnline(
      IVersionedUpdates versionedUpdates,
      EntityOnlineVersionedStates versionedStates)
      : base(versionedUpdates)
    {
      this.versionedStates = versionedStates;
    }

    protected override IObservable<Versioned<Int64Version, State<Unit, Token>>> VersionedStatesSelector(
      Key key,
      IObservable<Versioned<Int64Version, State<Unit, Token>>> observable)
    {
      var selected = base.VersionedStatesSelector(key, observable);

      return
        FillsObservable.Create(
          (versionedStates, key, observable: selected),
          (arg, observer) =>
          {
            // Callers get the selected stream directly. The selected sequence is then subscribed a
            // second time to produce the tagged copy.
            var subscription = arg.observable.Subscribe(observer);

            try
            {
              var subscription2 =
                arg
                  .observable
                  .Select(versioned => Identified.OfValues(arg.key, versioned))
                  .Subscribe(arg.versionedStates.Subject.OnNext, _ => { }, () => { });

              try
              {
                return
                  Disposable.Create(
                    (subscription, subscription2),
                    a =>
                    {
                      // Disposes subscription2 and then subscription. Because of the using
                      // statements, the outer one is still disposed if the inner Dispose throws.
                      using (a.subscription)
                      using (a.subscription2)
                      {
                      }
                    });
              }
              catch
              {
                // If creating the combined disposable fails, the tagged subscription is released
                // as the exception propagates.
                using (subscription2)
                {
                  throw;
                }
              }
            }
            catch
            {
              // A failure while setting up the tagged copy disposes the caller's subscription
              // before rethrowing, so no subscription is left open.
              using (subscription)
              {
                throw;
              }
            }
          },
          Hint.Of<Versioned<Int64Version, State<Unit, Token>>>());
    }
  }


  public sealed class EntityOnlineVersionedStates :
    IObservable<Identified<Key, Versioned<Int64Version, State<Unit, Token>>>>,
    IDisposable
  {
    /// <summary>
    /// Every EntityOnline in the scope pushes into this subject, and each item is wrapped with the
    /// Key it came from.
    /// </summary>
    internal readonly Subject<Identified<Key, Versioned<Int64Version, State<Unit, Token>>>> Subject =
      new Subject<Identified<Key, Versioned<Int64Version, State<Unit, Token>>>>();

    public IDisposable Subscribe(IObserver<Identified<Key, Versioned<Int64Version, State<Unit, Token>>>> observer) =>
      this.Subject.Subscribe(observer);

    public void Dispose() =>
      this.Subject.Dispose();
  }


  static class ServiceCollectionExtensions
  {
    /// <summary>
    /// Scoped lifetimes give each scope its own subject, and the container disposes it when that
    /// scope ends.
    /// </summary>
    public static Microsoft.Extensions.DependencyInjection.IServiceCollection AddMobileUserSession(this Microsoft.Extensions.DependencyInjection.IServiceCollection services) =>
      services
        .AddScoped<EntityOnline>()
        .AddScoped<EntityOnlineVersionedStates>();
  }
}
