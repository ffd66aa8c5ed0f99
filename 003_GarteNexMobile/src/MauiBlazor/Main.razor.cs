/*
 * Redirects the app to each location that the injected launch-location stream emits, for as long
 * as the component is alive. On initialization every location is mapped to an asynchronous
 * redirect on the injected infrastructure. Switch makes a newer location replace a redirect that
 * is still running. The whole pipeline stops once Dispose pushes a value into the replay subject
 * that TakeUntil watches.
 */
using Fills;
using Microsoft.AspNetCore.Components;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using AppInfrastructure = GarteNex.Platform.Mvu.MvuApp<
    GarteNex.Mobile.App.Shared.State,
    GarteNex.Mobile.App.Shared.Event,
    GarteNex.Mobile.App.Shared.TStateEvent,
    Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.Location>,
    GarteNex.Mobile.App.Shared.Identity,
    GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>,
    GarteNex.Mobile.App.Shared.EntityTarget,
    GarteNex.Mobile.App.Shared.Location,
    GarteNex.Mobile.App.Shared.AppViewOutputValue<
        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>,
        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>,
    GarteNex.Platform.Mvu.ViewError<
        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        GarteNex.Platform.Mvu.EntityStatusView<string>,
        Microsoft.FSharp.Core.Unit,
        Microsoft.FSharp.Core.Unit>,
    GarteNex.Mobile.App.View,
    GarteNex.Mobile.App.Command,
    GarteNex.Mobile.App.Shared.MvuApp>.IInfrastructure;

namespace GarteNex.Mobile.MauiBlazor;

public partial class Main : ManualRenderComponentBase, IDisposable
{
    [Inject]
    private AppInfrastructure Infrastructure { get; set; } = null!;

    [Inject]
    private LaunchLocations LaunchLocations { get; set; } = null!;

    /// <summary>
    /// Replays its one value, so TakeUntil still sees the stop signal even if it subscribes after
    /// Dispose has run.
    /// </summary>
    private readonly ReplaySubject<Unit> disposes = new(1);

    protected override void OnInitialized()
    {
        // Switch unsubscribes the previous FromAsync when a new location arrives, which cancels
        // that redirect's token. ToTask is what subscribes the pipeline.
        LaunchLocations.Select(this, static (@this, location) => Observable.FromAsync(cancellationToken => @this.Infrastructure.RedirectToLocation(location, cancellationToken)))
            .Switch().TakeUntil(disposes).ToTask();
    }

    public void Dispose()
    {
        // The subject is disposed only after the stop signal and completion are sent, because a
        // disposed ReplaySubject throws on OnNext.
        using (disposes)
        {
            disposes.OnNext(Unit.Default);
            disposes.OnCompleted();
        }
    }
}
