/*
 * Renders two sibling root elements with no wrapping element. The first is an unordered list of
 * four resource strings placed straight into li elements. The second is a warning div with an
 * exclamation icon and a fifth resource string.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence;

using Microsoft.AspNetCore.Components.Rendering;
using static GarteNex.Mobile.App.Client.Resources.Resource;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App;


public class WhatIsDomesticViolence<TArg> : PureComponentBase<TArg, View, Command>
{
 protected override void BuildRenderTree(RenderTreeBuilder __builder)
 {
    // Each li gets its resource string directly as an encoded text node, with no icon or p around
    // it.
    __builder.OpenElement(0, "ul");
    __builder.AddAttribute(1, "b-gn3wh21xk6");
    __builder.OpenElement(2, "li");
    __builder.AddAttribute(3, "b-gn3wh21xk6");
    __builder.AddContent(4, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem1Text1);
    __builder.CloseElement();
    __builder.AddMarkupContent(5, "\n    ");
    __builder.OpenElement(6, "li");
    __builder.AddAttribute(7, "b-gn3wh21xk6");
    __builder.AddContent(8, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem1Text2);
    __builder.CloseElement();
    __builder.AddMarkupContent(9, "\n    ");
    __builder.OpenElement(10, "li");
    __builder.AddAttribute(11, "b-gn3wh21xk6");
    __builder.AddContent(12, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem1Text3);
    __builder.CloseElement();
    __builder.AddMarkupContent(13, "\n    ");
    __builder.OpenElement(14, "li");
    __builder.AddAttribute(15, "b-gn3wh21xk6");
    __builder.AddContent(16, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem1Text4);
    __builder.CloseElement();
    __builder.CloseElement();
    // Whitespace between the two root elements; the warning div that follows sits beside the list,
    // not inside it.
    __builder.AddMarkupContent(17, "\n\n");
    __builder.OpenElement(18, "div");
    __builder.AddAttribute(19, "class", "warning");
    __builder.AddAttribute(20, "b-gn3wh21xk6");
    // The icon is raw markup, so it carries the scope attribute written into the string itself,
    // placed before the encoded paragraph.
    __builder.AddMarkupContent(21, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-gn3wh21xk6>\n    ");
    __builder.OpenElement(22, "p");
    __builder.AddAttribute(23, "b-gn3wh21xk6");
    __builder.AddContent(24, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem1Text5);
    __builder.CloseElement();
    __builder.CloseElement();
 }
}
