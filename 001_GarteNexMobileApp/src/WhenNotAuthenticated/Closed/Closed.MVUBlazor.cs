/*
 * Renders nothing. When first initialized it sends Command.Reset once, so simply showing this
 * state sends a Reset up through the parent's mapping.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.Closed;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Platform.Mvu;

public class Closed<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
    }

    protected override void OnInitialized()
    {
        this.Send(Command.Reset);
    }
}
