using Microsoft.FSharp.Core;

using GarteNex.Shared;

using System.Threading;
using System.Threading.Tasks;

namespace GarteNex.Mobile.App.Shared
{
    /// <summary>
    /// Abstracts a communications mechanism towards the server.
    /// </summary>
    public interface INotificationTokenService
    {
        /// <summary>
        /// Sends the push token for the given mobile session to the server, so notifications reach
        /// this device.
        /// </summary>
        Task Update(MobileUserSession.Key key, MobileUserSession.Token token, CancellationToken cancellationToken);
    }
}
