/*
 * Online handler for the message list, whose state and events carry online message keys and whose
 * version is a DynamicVersion over Int64Version. The constructor only forwards the
 * versioned-updates source to the generic base.
 */
namespace GarteNex.Mobile.App.Shared.T.OnlineMessageList;

using Platform.Domain;
using Platform.Domain.ResultSet;
using Platform.Mvu;
using T.OnlineMessage;

internal sealed class EntityOnline : VersionedStateEventEntityOnline<Key, GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Event,
    DynamicVersion<Int64Version>, State<GarteNex.Shared.OnlineMessage.Key>, Event<GarteNex.Shared.OnlineMessage.Key>, IVersionedUpdates, TStateEvent<GarteNex.Shared.OnlineMessage.Key>, EntityTargetModule.T.OnlineMessageList.TStoredEntityTarget>
{
    public EntityOnline(IVersionedUpdates versionedUpdates) : base(
        versionedUpdates)
    {
    }
}
