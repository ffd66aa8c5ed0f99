/*
 * Sends an entity target to the online logic for its kind. A MobileUser target passes its inner
 * Item, together with the state and the offline signal, to the mobile user EntityOnline. Any other
 * target case throws NotImplementedException, with the case in the message.
 */
namespace GarteNex.Mobile.App.Shared.P
{
  using Microsoft.Extensions.DependencyInjection;
  using GarteNex.Mobile.App.Shared.P;
  using GarteNex.Mobile.App.Shared.P.MobileUser;
  using GarteNex.Mobile.App.Shared.T;
  using GarteNex.Mobile.App.Shared.T.MobileUserSession;
  using GarteNex.Platform.Mvu;
  using System;
  using System.Reactive.Linq;
  using System.Reactive.Subjects;
  using System.Reactive.Threading.Tasks;

  sealed internal class EntityOnline :
    IEntityOnline<
      EntityTarget,
      GarteNex.Mobile.App.Shared.State,
      GarteNex.Mobile.App.Shared.Event>
  {
    private readonly MobileUser.EntityOnline mobileUserEntityOnline;

    public EntityOnline(
      MobileUser.EntityOnline mobileUserEntityOnline)
    {
      this.mobileUserEntityOnline = mobileUserEntityOnline;
    }

    public IObservable<GarteNex.Mobile.App.Shared.Event> WhenOnline(
      EntityTarget key,
      GarteNex.Mobile.App.Shared.State state,
      IObservable<System.Reactive.Unit> whenOffline) =>
      key switch
      { EntityTarget.MobileUser item =>
          this.mobileUserEntityOnline.WhenOnline(item.Item, state, whenOffline)
        , var item =>
          throw new NotImplementedException($"Unknown case {item}.")
      };
  }


  static class ServiceCollectionExtensions
  {
    /// <summary>
    /// Adds the mobile user registrations together with this dispatcher, all scoped. Within one
    /// scope, the dispatcher therefore gets the same mobile user EntityOnline, and through it the
    /// same shared subject, as other consumers in that scope.
    /// </summary>
    public static Microsoft.Extensions.DependencyInjection.IServiceCollection AddP(this Microsoft.Extensions.DependencyInjection.IServiceCollection services) =>
      services
        .AddMobileUser()
        .AddScoped<EntityOnline>();
  }
}
