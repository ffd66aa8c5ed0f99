using GarteNex.Platform.Domain;
using GarteNex.P.MobileUser;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.P.MobileUser;

/// <summary>
/// The versioned states of a mobile user, by its initiator key.
/// </summary>
public interface IVersionedUpdates : GarteNex.Platform.Mvu.IVersionedUpdates<Initiator.Key, Int64Version, State<GeorgianAddress>>;
