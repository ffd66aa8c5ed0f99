/*
 * Online handler for a single online message, keyed by the shared message key and versioned with
 * Int64Version. It adds no behaviour of its own; everything comes from
 * VersionedStateEventEntityOnline, given the versioned-updates source.
 */
namespace GarteNex.Mobile.App.Shared.T.OnlineMessage;

using GarteNex.T.OnlineMessage;
using GarteNex.Platform.Mvu;

internal sealed class EntityOnline : VersionedStateEventEntityOnline<GarteNex.Shared.OnlineMessage.Key,
    GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Event,
    Platform.Domain.Int64Version,
    State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>,
    Event<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>, IVersionedUpdates, TStateEvent<
        GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>, EntityTargetModule.T.OnlineMessage.TStoredEntityTarget>
{
    public EntityOnline(IVersionedUpdates versionedUpdates) : base(
        versionedUpdates)
    {
    }
}
