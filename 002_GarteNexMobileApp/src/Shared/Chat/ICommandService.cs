using System.Threading;
using System.Threading.Tasks;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// The chat commands of the signed-in user: a message, one of the user's addresses or the current
/// location sent to the operators, and an online message marked as read.
/// </summary>
public interface ICommandService
{
    Task<SendMessageCommandResponse> SendMessage(Initiator.Key from, string body, CancellationToken cancellationToken);

    Task<SendAddressCommandResponse> SendAddress(Initiator.Key from, MobileUser.AddressKey addressKey, CancellationToken cancellationToken);

    Task<SendCurrentLocationCommandResponse> SendLocation(PhoneNumber phoneNumber, CancellationToken cancellationToken);

    Task Read(OnlineMessage.Key key, CancellationToken cancellationToken);
}
