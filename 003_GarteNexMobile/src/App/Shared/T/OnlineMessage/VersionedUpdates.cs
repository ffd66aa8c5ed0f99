/*
 * Supplies online message updates by online-message key through the SignalR base class. This type
 * adds no behaviour of its own. It only chooses the state and event types, which are parameterized
 * by phone number, address key and employee key, along with the Int64 version and the hub method
 * name.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.T.OnlineMessage;

using TOnlineMessage = GarteNex.T.OnlineMessage;
using OnlineMessageKey = GarteNex.Shared.OnlineMessage.Key;
using PhoneNumber = GarteNex.Shared.PhoneNumber;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using EmployeeKey = GarteNex.Shared.Employee.Key;

internal sealed class VersionedUpdates
: SignalRVersionedUpdates<
  OnlineMessageKey,
  TOnlineMessage.State<PhoneNumber, AddressKey, EmployeeKey>,
  TOnlineMessage.Event<PhoneNumber, AddressKey, EmployeeKey>,
  Int64Version,
  TOnlineMessage.TStateEvent<PhoneNumber, AddressKey, EmployeeKey>>,
  IVersionedUpdates
{
  public VersionedUpdates(AppHubConnections hubConnections)
  : base(hubConnections, "TOnlineMessageStateUpdatesByKey2") { }
}
