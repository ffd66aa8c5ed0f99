using GarteNex.Platform.Domain;
using GarteNex.T.OnlineMessage;

namespace GarteNex.Mobile.App.Shared.T.OnlineMessage;

/// <summary>
/// The versioned states of an online message, by its key.
/// </summary>
public interface IVersionedUpdates : GarteNex.Platform.Mvu.IVersionedUpdates<GarteNex.Shared.OnlineMessage.Key, Int64Version,
    State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
