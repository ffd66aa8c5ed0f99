/*
 * Supplies mobile user session updates through the SignalR base class over the app's hub
 * connections. This type adds no behaviour of its own. It only fixes the key, state, event and
 * Int64 version types and the hub method name.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using FUnit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App.Shared.T.MobileUserSession;

using TMobileUserSession = GarteNex.T.MobileUserSession;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using SessionToken = GarteNex.Shared.MobileUserSession.Token;

internal sealed class VersionedUpdates
: SignalRVersionedUpdates<
  SessionKey,
  TMobileUserSession.State<FUnit, SessionToken>,
  TMobileUserSession.Event<FUnit, SessionToken>,
  Int64Version,
  TMobileUserSession.TStateEvent<FUnit, SessionToken>>,
  IVersionedUpdates
{
  public VersionedUpdates(AppHubConnections hubConnections)
  : base(hubConnections, "TMobileUserSessionEventUpdates2") { }
}
