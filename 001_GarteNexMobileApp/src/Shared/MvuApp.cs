/*
 * Assembles the app-specific pieces that the platform's generic MVU app needs. It builds an
 * environment stream from the language and notification-token sources, and an entity-online router
 * that picks a handler by the case of an EntityTarget. The sealed MvuApp passes these, with the
 * store, command handlers, locations, identities and infrastructure, to its base. Two IAndroid
 * classes supply a fixed platform flag.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Fills;
using Microsoft.Extensions.Logging;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using PlatformFault = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// IsAndroid is a constant in both classes, so a host sets the platform flag by choosing which
/// class it registers as IAndroid.
/// </summary>
public sealed class AndroidYes : IAndroid
{
    public Boolean IsAndroid => true;
}

public sealed class AndroidNo : IAndroid
{
    public Boolean IsAndroid => false;
}

internal sealed class EnvironmentValues : MvuApp.IEnvironmentValues, IObservable<AppViewEnvironmentValue<Unit>>
{
    private readonly IObservable<AppViewEnvironmentValue<Unit>> observable;

    public EnvironmentValues(GarteNex.Mobile.App.Shared.ILanguages languages,
        INotificationTokens notificationTokens)
    {

        // CombineLatest emits only after every source has produced a value, so nothing comes out
        // until both languages and notificationTokens have emitted. Observable.Return(false)
        // yields one value and completes, and CombineLatest keeps that false for every later
        // combination, so canMakeVideoCall is always false here. Subscribe hands each observer the
        // ShareReplay(1) result that is built once in this constructor.
        observable = languages.CombineLatest(notificationTokens,
            Observable.Return(false), (language, notificationTokenOption, canMakeVideoCall) =>
            new AppViewEnvironmentValue<Unit>(
                language,
                canMakeVideoCall,
                notificationTokenOption,
                null)).ShareReplay(1);
    }

    public IDisposable Subscribe(IObserver<AppViewEnvironmentValue<Unit>> observer) =>
        observable.Subscribe(observer);
}

internal sealed class EntityOnline :
    MvuApp.IEntityOnline, IEntityOnline<EntityTarget, State, Event>
{
    private readonly T.EntityOnline tEntityOnline;
    private readonly P.EntityOnline pEntityOnline;

    public EntityOnline(
        T.EntityOnline tEntityOnline, P.EntityOnline pEntityOnline)
    {
        this.tEntityOnline = tEntityOnline;
        this.pEntityOnline = pEntityOnline;
    }

    /// <summary>
    /// Forwards the key's Item, the state and whenOffline to the handler for the key's case. A case
    /// not matched here throws NotImplementedException, so any new EntityTarget case needs an arm
    /// added.
    /// </summary>
    public IObservable<Event> WhenOnline(EntityTarget key, State state, IObservable<System.Reactive.Unit> whenOffline) =>
        key switch
        {
            EntityTarget.T storedKey => tEntityOnline.WhenOnline(storedKey.Item, state, whenOffline),
            EntityTarget.P peerKey => pEntityOnline.WhenOnline(peerKey.Item, state, whenOffline),
            _ => throw new NotImplementedException($"Unknown case {key}.")
        };
}

public sealed class MvuApp : GarteNex.Platform.Mvu.MvuApp<State, Event, TStateEvent,
    FSharpValueOption<Location>, Identity, AppViewEnvironmentValue<Unit>, EntityTarget,
    Location, AppViewOutputValue<
        Platform.Domain.MVOption<Platform.Domain.Never>,
        Platform.Domain.MVOption<Platform.Domain.Never>>,
    PlatformFault, View, Command, MvuApp>
{
    /// <summary>
    /// The only argument added here is a ViewInfo built from ViewModule.info(); every other
    /// argument goes to the base unchanged.
    /// </summary>
    public MvuApp(
        ILogger<MvuApp> logger,
        Store store,
        IEntityOnline entityOnline,
        IEnumerable<ICommandHandler> commandHandlers,
        ILocations locations,
        IIdentities identities,
        IEnvironmentValues environmentValues,
        IInfrastructure infrastructure
    ) : base(
        logger,
        new ViewInfo(ViewModule.info()),
        store,
        entityOnline,
        commandHandlers,
        locations,
        identities,
        environmentValues,
        infrastructure)
    {
        // No code here.
    }
}
