/*
 * Starts the followed profiles as an empty set and folds each Event into a new State by applying
 * the event's payload to the current set.
 */
using System.Collections.Immutable;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.P;

[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No profile is followed yet.
    /// </summary>
    public static State initial { get; } = new State(
        new EntitySet<GarteNex.Shared.Initiator.Key, string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(ImmutableDictionary<GarteNex.Shared.Initiator.Key, EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>.Empty));

    /// <summary>
    /// Casts the event to its MobileUser case, the one case Event defines, then hands its item and
    /// the current set to EntityEvent.ApplyToSet and wraps the result in a new State.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        new State(EntityEvent.ApplyToSet(((Event.MobileUser)@event).item, state.mobileUser));
}
