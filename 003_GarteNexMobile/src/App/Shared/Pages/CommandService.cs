/*
 * Sends the mobile-user update command over SignalR and returns the server's typed response. The
 * call waits for the first connection that AppHubConnections yields, then invokes the hub method
 * "PMobileUserUpdateCommand" with the initiator key and the request. The cancellation token
 * applies both to the wait and to the call.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;

namespace GarteNex.Mobile.App.Shared.Pages;

using Initiator = GarteNex.Shared.Initiator;

internal sealed class CommandService : ICommandService
{
  private readonly AppHubConnections appHubConnections;
  public CommandService(AppHubConnections appHubConnections) => this.appHubConnections = appHubConnections;
  public async Task<UpdateMobileUserCommandResponse> PMobileUserUpdateCommand(Initiator.Key key, UpdateMobileUserCommandRequest request, CancellationToken cancellationToken)
  {
    var connection = await appHubConnections.FirstAsync().ToTask(cancellationToken).ConfigureAwait(false);
    return await connection.InvokeAsync<UpdateMobileUserCommandResponse>("PMobileUserUpdateCommand", key, request, cancellationToken).ConfigureAwait(false);
  }
}
