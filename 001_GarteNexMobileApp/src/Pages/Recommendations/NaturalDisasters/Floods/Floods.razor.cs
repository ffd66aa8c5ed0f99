/*
 * Renders one `page-container` block whose inner HTML is the flood resource text, inserted as raw
 * markup. Nothing depends on `View` or sends a `Command`.
 */
using GarteNex.Platform.Mvu;
using static Fills.Operators.Main;
using static Fills.StatementHelpers;
using Unit = Fills.Unit.Main;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods;

using Client.Resources;

public class Floods<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "page-container");
        __builder.AddAttribute(2, "b-fw35pky0ye");
        // Casting to `MarkupString` makes Blazor insert the string as HTML rather than encoding
        // it. Tags inside the resource text become real elements.
        __builder.AddContent(3, (Microsoft.AspNetCore.Components.MarkupString)Resource.floodContent);
        __builder.CloseElement();
    }
}
