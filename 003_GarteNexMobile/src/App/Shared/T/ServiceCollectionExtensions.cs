/*
 * Registers the scoped versioned-update services for the mobile user session, online message and
 * online message list. It chains the three calls on the same collection and returns that
 * collection.
 */
using Microsoft.Extensions.DependencyInjection;
using GarteNex.Mobile.App.Shared.T.MobileUserSession;
using GarteNex.Mobile.App.Shared.T.OnlineMessage;
using GarteNex.Mobile.App.Shared.T.OnlineMessageList;

namespace GarteNex.Mobile.App.Shared.T;

internal static class ServiceCollectionExtensions
{
  public static IServiceCollection AddT(this IServiceCollection services) =>
    services
    .AddMobileUserSession ()
    .AddOnlineMessage ()
    .AddOnlineMessageList ()
    ;
}
