/*
 * Renders one Spinner component as its whole output, without using the TArg argument in its
 * markup.
 */
using GarteNex.Platform.Mvu;
using SystemReactive = System.Reactive;
using FSharpCore = global::Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Client.Shared.Forms;

namespace GarteNex.Mobile.App.WhenPending
{
    public class WhenPending<TArg> : PureComponentBase<TArg, View, Command>
    {
              protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Sequence number 0 is the fixed position the renderer uses to match this frame
            // between renders.
            __builder.OpenComponent<GarteNex.Mobile.App.Client.Shared.Forms.Spinner>(0);
            __builder.CloseComponent();
        }
    }
}
