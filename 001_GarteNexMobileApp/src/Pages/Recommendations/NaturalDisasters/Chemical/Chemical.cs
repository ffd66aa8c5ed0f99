/*
 * Renders the chemical-hazard recommendation page as a page-container div holding
 * Resource.chemicalHazardContent. The string is inserted as raw markup, so any HTML in it renders
 * as elements.
 */
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical;

public class Chemical<TArg> : PureComponentBase<TArg, View, Command> {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "page-container");
        __builder.AddMarkupContent(3, Resource.chemicalHazardContent);
        __builder.CloseElement();
    }
}
