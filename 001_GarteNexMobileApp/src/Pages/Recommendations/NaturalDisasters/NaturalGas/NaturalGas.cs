using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas;

/// <summary>
/// Renders the natural gas poisoning advice as a single container of resource markup.
/// </summary>
public class NaturalGas<TArg> : PureComponentBase<TArg, View, Command> {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "page-container");
        __builder.AddMarkupContent(2, Resource.gasPoisoningContent);
        __builder.CloseElement();
    }
}
