/*
 * Routes online requests for the three entity kinds in this namespace. WhenOnline matches the
 * EntityTarget case and hands its Item, the current state and the offline signal to the injected
 * handler for that kind. It returns that handler's event stream. The handlers arrive through the
 * constructor, so the container must have all three registered.
 */
using System;
using System.Reactive;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.T;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Shared.T;

internal sealed class EntityOnline :
    IEntityOnline<EntityTarget, GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Event>
{
    private readonly MobileUserSession.EntityOnline mobileUserSessionEntityOnline;
    private readonly OnlineMessage.EntityOnline onlineMessageEntityOnline;
    private readonly OnlineMessageList.EntityOnline onlineMessageListEntityOnline;

    public EntityOnline(
        MobileUserSession.EntityOnline mobileUserSessionEntityOnline,
        OnlineMessage.EntityOnline onlineMessageEntityOnline,
        OnlineMessageList.EntityOnline onlineMessageListEntityOnline
    )
    {
        this.mobileUserSessionEntityOnline = mobileUserSessionEntityOnline;
        this.onlineMessageEntityOnline = onlineMessageEntityOnline;
        this.onlineMessageListEntityOnline = onlineMessageListEntityOnline;
    }

    /// <summary>
    /// Each arm passes whenOffline through untouched. Anything other than the three listed cases
    /// throws NotImplementedException when WhenOnline is called, rather than returning an empty
    /// stream.
    /// </summary>
    public IObservable<GarteNex.Mobile.App.Shared.Event> WhenOnline(
        EntityTarget key, GarteNex.Mobile.App.Shared.State state, IObservable<Unit> whenOffline) =>
        key switch
        {
            EntityTarget.MobileUserSession mobileUserSessionKey =>
                mobileUserSessionEntityOnline.WhenOnline(mobileUserSessionKey.Item, state, whenOffline),

            EntityTarget.OnlineMessage onlineMessageKey =>
                onlineMessageEntityOnline.WhenOnline(onlineMessageKey.Item, state, whenOffline),

            EntityTarget.OnlineMessageList onlineMessageListKey =>
            onlineMessageListEntityOnline.WhenOnline(onlineMessageListKey.Item, state, whenOffline),

            _ => throw new NotImplementedException($"Unknown case {key}.")

        }; 
}
