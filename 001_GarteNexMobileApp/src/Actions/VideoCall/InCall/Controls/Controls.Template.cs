/*
 * Renders nothing, because BuildRenderTree is empty and adds no markup for this view.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.VideoCall.InCall.Controls
{
    public class Controls<TArg> :
        PureComponentBase<TArg, View, Command>
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }
    }
}
