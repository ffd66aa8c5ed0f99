/*
 * Supplies updates to result sets of online-message keys through the SignalR base class. It uses a
 * dynamic version wrapping Int64 and the hub method "TOnlineMessageListStateUpdatesByKey".
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.T.OnlineMessageList;

using ResultSet = GarteNex.Platform.Domain.ResultSet;
using OnlineMessageKey = GarteNex.Shared.OnlineMessage.Key;

internal sealed class VersionedUpdates
: SignalRVersionedUpdates<
  Key,
  ResultSet.State<OnlineMessageKey>,
  ResultSet.Event<OnlineMessageKey>,
  DynamicVersion<Int64Version>,
  ResultSet.TStateEvent<OnlineMessageKey>>,
  IVersionedUpdates
{
  public VersionedUpdates(AppHubConnections hubConnections)
  : base(hubConnections, "TOnlineMessageListStateUpdatesByKey") { }
}
