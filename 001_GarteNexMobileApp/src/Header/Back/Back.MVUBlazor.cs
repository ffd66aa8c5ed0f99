/*
 * Renders the header's back control: a div holding an anchor marked as a button, with a chevron
 * icon and the localized back label. A click sends Command.Back through the base Send. The
 * component keeps no state of its own.
 */
namespace GarteNex.Mobile.App.Header.Back;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;

public class Back<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "back");
        __builder.OpenElement(2, "a");
        // The callback is created with this as its receiver, so the click is handled by this
        // component.
        __builder.AddAttribute(3, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => base.Send(global::GarteNex.Mobile.App.Header.Back.Command.Back)));
        __builder.AddAttribute(4, "role", "button");
        __builder.AddMarkupContent(5, "<i class=\"fa-solid fa-chevron-left\"></i> ");
        __builder.AddContent(6, global::GarteNex.Mobile.App.Client.Resources.Resource.back);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
