/*
 * Renders the header title in a p element. It looks up View.Title as a key in the localized
 * resource table, so the view holds a resource name rather than display text.
 */
namespace GarteNex.Mobile.App.Header.Title;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;

public class Title<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "p");
        __builder.AddAttribute(1, "class", "title");
        __builder.AddContent(3, global::GarteNex.Mobile.App.Client.Resources.Resource.ResourceManager.GetString(this.View.Title));
        __builder.CloseElement();
    }
}
