/*
 * Renders a fixed page in a flex column. It shows an intro paragraph, then a list of three warning
 * items each marked with an exclamation icon, then a second list of two bullet items whose text
 * div holds an h5 heading and a paragraph beneath it. Text comes only from resource strings and
 * icons from raw img markup, so the output is the same on every render and for any TArg. The
 * Expand resources are always rendered; nothing here hides or toggles them.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator;

using Microsoft.AspNetCore.Components.Rendering;
using static GarteNex.Mobile.App.Client.Resources.Resource;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App;

public class Violator<TArg> : PureComponentBase<TArg, View, Command>
{
  /// <summary>
  /// Sequence numbers 0 through 78 rise in source order and must stay unique constant literals so
  /// Blazor's diff can match frames between renders.
  /// </summary>
  protected override void BuildRenderTree(RenderTreeBuilder __builder)
  {
    __builder.OpenElement(0, "div");
    __builder.AddAttribute(1, "class", "flex direction-column gap-16");
    __builder.AddAttribute(2, "b-ck41ef0khl");
    // Intro paragraph, a direct child of the flex container ahead of both lists.
    __builder.OpenElement(3, "p");
    __builder.AddAttribute(4, "b-ck41ef0khl");
    __builder.AddContent(5, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Text1);
    __builder.CloseElement();
    __builder.AddMarkupContent(6, "\n\n    ");
    // Warning list. Each li holds a div with the icon and a text div around a single p, so each
    // item ends with four CloseElement calls: p, text div, div, li.
    __builder.OpenElement(7, "ul");
    __builder.AddAttribute(8, "b-ck41ef0khl");
    __builder.OpenElement(9, "li");
    __builder.AddAttribute(10, "b-ck41ef0khl");
    __builder.OpenElement(11, "div");
    __builder.AddAttribute(12, "b-ck41ef0khl");
    __builder.AddMarkupContent(13, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-ck41ef0khl>\n                ");
    __builder.OpenElement(14, "div");
    __builder.AddAttribute(15, "class", "text");
    __builder.AddAttribute(16, "b-ck41ef0khl");
    __builder.OpenElement(17, "p");
    __builder.AddAttribute(18, "b-ck41ef0khl");
    __builder.AddContent(19, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Text2);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(20, "\n       ");
    __builder.OpenElement(21, "li");
    __builder.AddAttribute(22, "b-ck41ef0khl");
    __builder.OpenElement(23, "div");
    __builder.AddAttribute(24, "b-ck41ef0khl");
    __builder.AddMarkupContent(25, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-ck41ef0khl>\n                ");
    __builder.OpenElement(26, "div");
    __builder.AddAttribute(27, "class", "text");
    __builder.AddAttribute(28, "b-ck41ef0khl");
    __builder.OpenElement(29, "p");
    __builder.AddAttribute(30, "b-ck41ef0khl");
    __builder.AddContent(31, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Text3);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(32, "\n       ");
    __builder.OpenElement(33, "li");
    __builder.AddAttribute(34, "b-ck41ef0khl");
    __builder.OpenElement(35, "div");
    __builder.AddAttribute(36, "b-ck41ef0khl");
    __builder.AddMarkupContent(37, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-ck41ef0khl>\n                ");
    __builder.OpenElement(38, "div");
    __builder.AddAttribute(39, "class", "text");
    __builder.AddAttribute(40, "b-ck41ef0khl");
    __builder.OpenElement(41, "p");
    __builder.AddAttribute(42, "b-ck41ef0khl");
    __builder.AddContent(43, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Text4);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    // Closes the warning ul; the second list is its sibling inside the container, not nested
    // within it.
    __builder.CloseElement();
    __builder.AddMarkupContent(44, "\n\n    ");
    // Only the second list gets the mt-4 class; the space before it comes from that class together
    // with the container's gap-16.
    __builder.OpenElement(45, "ul");
    __builder.AddAttribute(46, "class", "mt-4");
    __builder.AddAttribute(47, "b-ck41ef0khl");
    __builder.OpenElement(48, "li");
    __builder.AddAttribute(49, "b-ck41ef0khl");
    __builder.OpenElement(50, "div");
    __builder.AddAttribute(51, "b-ck41ef0khl");
    __builder.AddMarkupContent(52, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ck41ef0khl>\n                ");
    __builder.OpenElement(53, "div");
    __builder.AddAttribute(54, "class", "text");
    __builder.AddAttribute(55, "b-ck41ef0khl");
    // Here the heading and its paragraph share one text div, unlike the warning items, whose text
    // div holds a single p.
    __builder.OpenElement(56, "h5");
    __builder.AddAttribute(57, "b-ck41ef0khl");
    __builder.AddContent(58, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Text5);
    __builder.CloseElement();
    __builder.AddMarkupContent(59, "\n                    ");
    __builder.OpenElement(60, "p");
    __builder.AddAttribute(61, "b-ck41ef0khl");
    // unWomanItem4Expand1 is rendered unconditionally beneath its heading; no state or event in
    // this class collapses it.
    __builder.AddContent(62, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Expand1);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(63, "\n        ");
    __builder.OpenElement(64, "li");
    __builder.AddAttribute(65, "b-ck41ef0khl");
    __builder.OpenElement(66, "div");
    __builder.AddAttribute(67, "b-ck41ef0khl");
    __builder.AddMarkupContent(68, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-ck41ef0khl>\n                ");
    __builder.OpenElement(69, "div");
    __builder.AddAttribute(70, "class", "text");
    __builder.AddAttribute(71, "b-ck41ef0khl");
    __builder.OpenElement(72, "h5");
    __builder.AddAttribute(73, "b-ck41ef0khl");
    __builder.AddContent(74, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Text6);
    __builder.CloseElement();
    __builder.AddMarkupContent(75, "\n                    ");
    __builder.OpenElement(76, "p");
    __builder.AddAttribute(77, "b-ck41ef0khl");
    __builder.AddContent(78, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem4Expand2);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.CloseElement();
    // Closes the second ul, then the flex container opened first, which leaves the builder
    // balanced.
    __builder.CloseElement();
    __builder.CloseElement();
  }
}
