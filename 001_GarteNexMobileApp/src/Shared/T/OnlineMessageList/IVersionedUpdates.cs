using GarteNex.Platform.Domain;
using GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App.Shared.T.OnlineMessageList;

/// <summary>
/// The versioned states of a list of online messages, by its key.
/// </summary>
public interface IVersionedUpdates : GarteNex.Platform.Mvu.IVersionedUpdates<Key, DynamicVersion<Int64Version>, State<GarteNex.Shared.OnlineMessage.Key>>;
