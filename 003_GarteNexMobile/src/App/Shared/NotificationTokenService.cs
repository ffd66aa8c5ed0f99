/*
 * Sends a session's notification token to the server. Update waits for the first hub connection
 * that AppHubConnections yields, honouring the cancellation token. It then calls the hub method
 * "UpdateNotificationToken" with the session key and the token.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;

namespace GarteNex.Mobile.App.Shared;

internal sealed class NotificationTokenService : INotificationTokenService
{
  private readonly AppHubConnections appHubConnections;
  public NotificationTokenService(AppHubConnections appHubConnections) => this.appHubConnections = appHubConnections;
  public async Task Update(GarteNex.Shared.MobileUserSession.Key key, GarteNex.Shared.MobileUserSession.Token token, CancellationToken cancellationToken)
  {
    var connection = await appHubConnections.FirstAsync().ToTask(cancellationToken);
    await connection.InvokeAsync("UpdateNotificationToken", key, token, cancellationToken);
  }
}
