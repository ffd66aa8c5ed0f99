/*
 * Supplies the starting State and the function that folds an event into a State. initial has all
 * three sets empty, and TStateEvent exposes both members through the IStateEvent contract. reducer
 * matches the event case and hands its item to EntityEvent.ApplyToSet together with the matching
 * set. Any event that is neither a MobileUserSession nor an OnlineMessage case is cast to
 * Event.OnlineMessageList, and that cast throws if the event is of another type.
 */
using System.Collections.Immutable;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using OnlineMessageListKey = GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key;

namespace GarteNex.Mobile.App.Shared.T;

/// <summary>
/// initial is built once and returned by every access, so all callers share one empty State.
/// Sharing it works only because State and its sets are immutable.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class StateModule
{
    /// <summary>
    /// No entity is followed yet.
    /// </summary>
    public static State initial { get; } = new State(
        new EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>(ImmutableDictionary<GarteNex.Shared.MobileUserSession.Key, EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>.Empty),
        new EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>(ImmutableDictionary<GarteNex.Shared.OnlineMessage.Key, EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>.Empty),
        new EntitySet<OnlineMessageListKey, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>(ImmutableDictionary<OnlineMessageListKey, EntityInfo<string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>.Empty));

    /// <summary>
    /// Each event updates the entry of its entity in the set of its kind; the other sets are
    /// kept.
    /// </summary>
    public static State reducer(State state, Event @event) =>
        @event switch
        {
            Event.MobileUserSession e => new State(EntityEvent.ApplyToSet(e.item, state.mobileUserSession), state.onlineMessages, state.onlineMessageList),
            Event.OnlineMessage e => new State(state.mobileUserSession, EntityEvent.ApplyToSet(e.item, state.onlineMessages), state.onlineMessageList),
            _ => new State(state.mobileUserSession, state.onlineMessages, EntityEvent.ApplyToSet(((Event.OnlineMessageList)@event).item, state.onlineMessageList)),
        };
}
