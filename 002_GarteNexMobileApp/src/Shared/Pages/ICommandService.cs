using System.Threading;
using System.Threading.Tasks;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.Pages;

/// <summary>
/// The commands of the app's pages: the profile of the mobile user is updated under its initiator
/// key.
/// </summary>
public interface ICommandService
{
    Task<UpdateMobileUserCommandResponse> PMobileUserUpdateCommand(Initiator.Key key, UpdateMobileUserCommandRequest request, CancellationToken cancellationToken);
}
