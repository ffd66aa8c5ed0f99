/*
 * Connects the app's local entity storage to the MVU command pipeline. Setup yields three streams
 * that share one event-loop scheduler. The first replays the stored entities as events when it is
 * subscribed. The other two write each incoming versioned MobileUser and MobileUserSession state
 * into the stored maps. An exception in any stream is swallowed into an empty sequence, so that
 * stream simply ends and the others keep running.
 */
using GarteNex.Mobile.App.Shared.T.MobileUserSession;
using System;
using System.Collections.Generic;

namespace GarteNex.Mobile.App.Shared
{
    using Fills;
    using System;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Mvu;

    internal sealed class EntityStorageCommandHandler :
        MvuApp.ICommandHandler,
        ICommandHandler<GarteNex.Mobile.App.Command, Event>
    {
        private readonly EntityStorage entityStorage;
        private readonly P.MobileUser.EntityOnlineVersionedStates pMobileUserVersionedStates;
        private readonly T.MobileUserSession.EntityOnlineVersionedStates tMobileUserSessionVersionedStates;

        public EntityStorageCommandHandler(
            EntityStorage entityStorage,
            P.MobileUser.EntityOnlineVersionedStates pMobileUserVersionedStates,
            T.MobileUserSession.EntityOnlineVersionedStates tMobileUserSessionVersionedStates)
        {
            this.entityStorage = entityStorage;
            this.pMobileUserVersionedStates = pMobileUserVersionedStates;
            this.tMobileUserSessionVersionedStates = tMobileUserSessionVersionedStates;
        }
        public IEnumerable<IObservable<Event>> Setup(IObservable<GarteNex.Mobile.App.Command> commands)
        {
            // A single dedicated thread runs the initial load and every write. This keeps them in
            // order, so a write cannot interleave with the replay read.
            var scheduler = new EventLoopScheduler();

            // Emits the stored entities' events all at once at subscription time and then
            // completes without calling OnCompleted itself.
            yield return Fills.FillsObservable.Create(this, (@this, observer) =>
            {
                // One timestamp is captured and shared by every replayed event.
                var now = DateTimeOffset.UtcNow;
                foreach (var @event in @this.entityStorage.Get().Events(now))
                {
                    observer.OnNext(@event);
                }
                return System.Reactive.Disposables.Disposable.Empty;
            }, Fills.Hint.Of<Event>()).Catch((Exception e) => Observable.Empty<Event>())
              .SubscribeOn(scheduler);

            // Each identified state is added to the map under its Key, and MapModule.Add replaces
            // any earlier entry with that key. IgnoreElements means this stream never emits
            // events. After the first failure, later states are no longer persisted.
            yield return pMobileUserVersionedStates.ObserveOn(scheduler).Do(identified =>
            {
                this.entityStorage.Puts(identified, (identified, storedEntities) =>
                {
                    // This mutates the current StoredEntities object and returns that same object,
                    // which Puts then serializes.
                    storedEntities.PMobileUsers = Microsoft.FSharp.Collections.MapModule.Add(identified.Key, identified.Value, storedEntities.PMobileUsers);
                    return storedEntities;
                });
            }).IgnoreElements(Fills.Hint.Of<Event>())
              .Catch((Exception e) => Observable.Empty<Event>());

            yield return tMobileUserSessionVersionedStates.ObserveOn(scheduler).Do(identified =>
            {
                this.entityStorage.Puts(identified, (identified, storedEntities) =>
                {
                    storedEntities.TMobileUserSessions = Microsoft.FSharp.Collections.MapModule.Add(identified.Key, identified.Value, storedEntities.TMobileUserSessions);
                    return storedEntities;
                });
            }).IgnoreElements(Fills.Hint.Of<Event>())
              .Catch((Exception e) => Observable.Empty<Event>());
        }
    }
}
