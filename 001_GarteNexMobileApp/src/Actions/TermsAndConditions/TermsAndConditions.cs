/*
 * Displays a fixed heading. From OnInitialized until Dispose, each click on the cascaded
 * DrawerCloseClicks subject sends Command.Close.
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

namespace GarteNex.Mobile.App.Actions.TermsAndConditions;

public class TermsAndConditions<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    where TArg : Panel<TArg, View, Command>
{
    /// <summary>
    /// Single-shot initialization signal, replayed to late subscribers by the buffer of one.
    /// </summary>
    readonly ReplaySubject<Unit> initializes = new ReplaySubject<Unit>(1);
    readonly ReplaySubject<Unit> disposes = new ReplaySubject<Unit>(1);

    /// <summary>
    /// Stays default until SetParameter stores the cascaded value.
    /// </summary>
    [CascadingParameter(Name = "DrawerCloseClicks")]
    public Subject<MouseEventArgs> DrawerCloseClicks { get; set; } = default!;
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<h1>Terms and conditions</h1>");
    }

    public TermsAndConditions()
    {
        // The subject is read only once initializes fires. Clicks send Command.Close, and the
        // subscription ends on disposes.
        initializes
            .Select(_ => DrawerCloseClicks)
            .Switch()
            .Do(FillsObserver.Create<TermsAndConditions<TArg>, MouseEventArgs>(this, (c, _) => c.Send(Command.Close), Hint.Of<MouseEventArgs>()))
            .TakeUntil(disposes)
            .Subscribe();
    }

    protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
    {
        // Consumes this parameter itself and returns true; a value of the wrong type fails the
        // cast.
        if(parameterValue.Name == "DrawerCloseClicks")
        {
            DrawerCloseClicks = (Subject<MouseEventArgs>) parameterValue.Value;
            return true;
        }

        return await base.SetParameter(parameterValue);
    }

    protected override void OnInitialized()
    {
        initializes.OnNext(null);
        initializes.OnCompleted();
    }

    /// <summary>
    /// Signals and completes disposes, which ends the click subscription.
    /// </summary>
    public void Dispose()
    {
        disposes.OnNext(null);
        disposes.OnCompleted();
    }
}
