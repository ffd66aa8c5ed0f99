/*
 * Holds a snapshot of stored entities as two immutable F# maps of versioned states, one for mobile
 * users and one for mobile user sessions. It turns that snapshot into a stream of Restored events,
 * each wrapped in the app's event union, so the stored entities can be replayed as events.
 */
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// Each map value pairs an entity state with an Int64Version, and that pair is carried unchanged
/// into the event.
/// </summary>
record struct StoredEntities(
    FSharpMap<Initiator.Key, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> PMobileUsers,
    FSharpMap<MobileUserSession.Key, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<
        Microsoft.FSharp.Core.Unit,
        MobileUserSession.Token>>> TMobileUserSessions)
{
    /// <summary>
    /// This is the starting value with no entries, so calling Events on it yields nothing.
    /// </summary>
    public static readonly StoredEntities Empty = new(
        PMobileUsers: MapModule.Empty<Initiator.Key, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(),
        TMobileUserSessions: MapModule.Empty<MobileUserSession.Key, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<
            Microsoft.FSharp.Core.Unit,
            MobileUserSession.Token>>>()
    );
    /// <summary>
    /// Lazy iterator, so nothing is built until it is enumerated. Every event gets the same time
    /// stamp, so two entries give two Restored events stamped with the given time.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Event> Events(System.DateTimeOffset time)
    {
        // Sessions are all yielded before any user, in the map's key order.
        foreach (var by in TMobileUserSessions)
        {
            yield return Event.NewT(
                        GarteNex.Mobile.App.Shared.T.Event.NewMobileUserSession(
                            new Identified<MobileUserSession.Key, EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<
                                    Microsoft.FSharp.Core.Unit,
                                    MobileUserSession.Token>>>>(
                            by.Key,
                            EntityEvent<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<
                                    Microsoft.FSharp.Core.Unit,
                                    MobileUserSession.Token>>>.NewRestored(new Stamp<Versioned<Int64Version, GarteNex.T.MobileUserSession.State<
                                        Microsoft.FSharp.Core.Unit,
                                        MobileUserSession.Token>>>(
                                    time,
                                    by.Value)))));
        }
        // Users follow the sessions, wrapped in the P branch instead of the T branch.
        foreach (var @do in PMobileUsers)
        {
            yield return Event.NewP(
                        GarteNex.Mobile.App.Shared.P.Event.NewMobileUser(
                            new Identified<Initiator.Key, EntityEvent<string, Versioned<Int64Version,
                            GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>(
                            @do.Key,
                            EntityEvent<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>.NewRestored(new Stamp<Versioned<Int64Version,
                                GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                                    time,
                                    @do.Value)))));
        }
    }
}
