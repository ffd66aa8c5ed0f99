/*
 * Shows a fixed heading. It sends Command.Close for every click on the cascaded DrawerCloseClicks
 * subject from OnInitialized until Dispose.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Fills;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using System.Reactive.Subjects;
using GarteNex.Mobile.App;

namespace GarteNex.Mobile.App.Actions.Survey;

public class Survey<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    where TArg : Panel<TArg, View, Command>
{
    /// <summary>
    /// Replays its one signal, sent in OnInitialized, to any subscriber.
    /// </summary>
    readonly ReplaySubject<Unit> initializes = new ReplaySubject<Unit>(1);
    readonly ReplaySubject<Unit> disposes = new ReplaySubject<Unit>(1);

    /// <summary>
    /// Holds its default until SetParameter assigns it.
    /// </summary>
    [CascadingParameter(Name = "DrawerCloseClicks")]
    public Subject<MouseEventArgs> DrawerCloseClicks { get; set; } = default!;
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<h1>Survey</h1>");
    }

    public Survey()
    {
        // Deferring through Select reads the subject after it is set. Each click then sends
        // Command.Close until disposes emits.
        initializes
            .Select(_ => DrawerCloseClicks)
            .Switch()
            .Do(FillsObserver.Create<Survey<TArg>, MouseEventArgs>(this, (c, _) => c.Send(Command.Close), Hint.Of<MouseEventArgs>()))
            .TakeUntil(disposes)
            .Subscribe();
    }

    protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
    {
        // Returns true for this name without deferring to the base.
        if(parameterValue.Name == "DrawerCloseClicks")
        {
            DrawerCloseClicks = (Subject<MouseEventArgs>) parameterValue.Value;
            return true;
        }

        return await base.SetParameter(parameterValue);
    }

    protected override void OnInitialized()
    {
        // Null is the F# Unit value; completion keeps this single-shot.
        initializes.OnNext(null);
        initializes.OnCompleted();
    }

    public void Dispose()
    {
        disposes.OnNext(null);
        disposes.OnCompleted();
    }
}
