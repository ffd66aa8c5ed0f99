/*
 * Renders a technical support heading and a localized email label followed by a fixed mailto link.
 * Whenever the cascaded DrawerCloseClicks subject fires between OnInitialized and Dispose, it
 * sends Command.Close.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Fills;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using System.Reactive.Subjects;
using GarteNex.Mobile.App;

namespace GarteNex.Mobile.App.Actions.ContactUs;

public class ContactUs<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    where TArg : Panel<TArg, View, Command>
{
    /// <summary>
    /// Emits once, from OnInitialized; the buffer of one replays that value to late subscribers.
    /// </summary>
    readonly ReplaySubject<Unit> initializes = new ReplaySubject<Unit>(1);
    readonly ReplaySubject<Unit> disposes = new ReplaySubject<Unit>(1);

    /// <summary>
    /// Filled by SetParameter; it is still default during construction.
    /// </summary>
    [CascadingParameter(Name = "DrawerCloseClicks")]
    public Subject<MouseEventArgs> DrawerCloseClicks { get; set; } = default!;
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "h5");
        __builder.AddContent(1, Resource.technicalSupport);
        __builder.CloseElement();
        __builder.AddMarkupContent(2, "\n");
        __builder.OpenElement(3, "p");
        __builder.AddContent(4, Resource.email);
        __builder.AddMarkupContent(5, ":\n    <strong><a href=\"mailto:developer@helpdesk.example\">developer@helpdesk.example</a></strong>");
        __builder.CloseElement();
    }

    public ContactUs()
    {
        // Reads the subject only when initializes fires, sends Command.Close per click, and
        // unsubscribes when disposes emits.
        initializes
            .Select(_ => DrawerCloseClicks)
            .Switch()
            .Do(FillsObserver.Create<ContactUs<TArg>, MouseEventArgs>(this, (c, _) => c.Send(Command.Close), Hint.Of<MouseEventArgs>()))
            .TakeUntil(disposes)
            .Subscribe();
    }

    protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
    {
        // Claims this name without calling the base; any non-Subject value makes the cast throw.
        if(parameterValue.Name == "DrawerCloseClicks")
        {
            DrawerCloseClicks = (Subject<MouseEventArgs>) parameterValue.Value;
            return true;
        }

        return await base.SetParameter(parameterValue);
    }

    protected override void OnInitialized()
    {
        // F# Unit is null at runtime; completing stops any repeat.
        initializes.OnNext(null);
        initializes.OnCompleted();
    }

    public void Dispose()
    {
        disposes.OnNext(null);
        disposes.OnCompleted();
    }
}
