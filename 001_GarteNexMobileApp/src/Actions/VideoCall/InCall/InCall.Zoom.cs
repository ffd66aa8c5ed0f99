/*
 * Renders no markup: BuildRenderTree is left empty, so this component adds nothing to the page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.VideoCall.InCall
{
    public class InCallZ<TArg> :
        PureComponentBase<TArg, View, Command>
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }
        
    }
}
