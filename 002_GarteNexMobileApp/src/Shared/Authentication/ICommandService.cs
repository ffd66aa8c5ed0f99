using System.Threading;
using System.Threading.Tasks;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.Authentication;

/// <summary>
/// The authentication commands of a mobile user session, each sent to the server for the session
/// key it is given.
/// </summary>
public interface ICommandService
{
    Task<AgreeToTermsAndConditionsCommand.Response> AgreeToTermsAndConditions(MobileUserSession.Key key, AgreeToTermsAndConditionsCommand.Request request, CancellationToken cancellationToken);

    Task<EnterPhoneNumberCommand.Response> EnterPhoneNumber(MobileUserSession.Key key, EnterPhoneNumberCommand.Request request, CancellationToken cancellationToken);

    Task<ClearPhoneNumberCommand.Response> ClearPhoneNumber(MobileUserSession.Key key, ClearPhoneNumberCommand.Request request, CancellationToken cancellationToken);

    Task<RefreshVerificationTokenCommand.Response> RefreshVerificationToken(MobileUserSession.Key key, RefreshVerificationTokenCommand.Request request, CancellationToken cancellationToken);

    Task<VerifyCommand.Response> Verify(MobileUserSession.Key key, VerifyCommand.Request request, CancellationToken cancellationToken);

    Task<CloseCommand.Response> Close(MobileUserSession.Key key, CloseCommand.Request request, CancellationToken cancellationToken);

    /// <summary>
    /// Drops the session of this device, so that a new one starts.
    /// </summary>
    Task Reset(CancellationToken cancellationToken);
}
