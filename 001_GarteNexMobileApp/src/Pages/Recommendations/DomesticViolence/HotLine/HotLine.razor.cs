/*
 * Renders a fixed hotline page with no state and no event handling. A page-container div holds an
 * intro paragraph, then a list of eight items that each pair a flag icon with a resource string,
 * then a hotline block ending in a call icon. All of it is emitted in one pass of BuildRenderTree.
 * Nesting is set only by how the OpenElement and CloseElement calls pair up, not by indentation,
 * so any change must keep the two balanced.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine;

using Microsoft.AspNetCore.Components.Rendering;
using static GarteNex.Mobile.App.Client.Resources.Resource;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App;


public class HotLine<TArg> : PureComponentBase<TArg, View, Command>
{
  /// <summary>
  /// The integer passed first to each call is a sequence number, 0 through 71 here, rising in
  /// source order. Blazor's diff uses these numbers to match frames between renders, so they must
  /// stay unique constant literals and never be computed from data.
  /// </summary>
  protected override void BuildRenderTree(RenderTreeBuilder __builder)
  {
    // Outer container; only the last CloseElement of the method ends it, so everything below is
    // its child.
    __builder.OpenElement(0, "div");
    __builder.AddAttribute(1, "class", "page-container");
    // Every element in this page carries the same valueless attribute, including the raw img
    // markup strings, so an added element needs it too to match the rest.
    __builder.AddAttribute(2, "b-f854m0gn4m");
    __builder.OpenElement(3, "p");
    __builder.AddAttribute(4, "b-f854m0gn4m");
    // AddContent writes the resource string as an encoded text node, so any markup characters in
    // the resource value show literally instead of being parsed.
    __builder.AddContent(5, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6Text1);
    __builder.CloseElement();
    // Whitespace-only text between the paragraph and the list; it can only affect inline spacing.
    __builder.AddMarkupContent(6, "\n\n    ");
    // Each of the eight li blocks has the same shape: the li, a raw img string for the flag, then
    // a p with one resource string. Two CloseElement calls end each block, first the p and then
    // the li.
    __builder.OpenElement(7, "ul");
    __builder.AddAttribute(8, "b-f854m0gn4m");
    __builder.OpenElement(9, "li");
    __builder.AddAttribute(10, "b-f854m0gn4m");
    // AddMarkupContent inserts the string as raw HTML, so the img tag and the whitespace after it
    // form a single frame; the path points at the client library's _content static files.
    __builder.AddMarkupContent(11, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/geo.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(12, "p");
    __builder.AddAttribute(13, "b-f854m0gn4m");
    __builder.AddContent(14, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextGE);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(15, "\n        ");
    __builder.OpenElement(16, "li");
    __builder.AddAttribute(17, "b-f854m0gn4m");
    __builder.AddMarkupContent(18, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/uk.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(19, "p");
    __builder.AddAttribute(20, "b-f854m0gn4m");
    __builder.AddContent(21, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextGB);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(22, "\n        ");
    __builder.OpenElement(23, "li");
    __builder.AddAttribute(24, "b-f854m0gn4m");
    __builder.AddMarkupContent(25, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/rus.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(26, "p");
    __builder.AddAttribute(27, "b-f854m0gn4m");
    __builder.AddContent(28, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextRU);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(29, "\n        ");
    __builder.OpenElement(30, "li");
    __builder.AddAttribute(31, "b-f854m0gn4m");
    __builder.AddMarkupContent(32, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/az.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(33, "p");
    __builder.AddAttribute(34, "b-f854m0gn4m");
    __builder.AddContent(35, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextAZ);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(36, "\n        ");
    __builder.OpenElement(37, "li");
    __builder.AddAttribute(38, "b-f854m0gn4m");
    __builder.AddMarkupContent(39, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/tr.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(40, "p");
    __builder.AddAttribute(41, "b-f854m0gn4m");
    __builder.AddContent(42, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextTR);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(43, "\n        ");
    __builder.OpenElement(44, "li");
    __builder.AddAttribute(45, "b-f854m0gn4m");
    __builder.AddMarkupContent(46, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/arm.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(47, "p");
    __builder.AddAttribute(48, "b-f854m0gn4m");
    __builder.AddContent(49, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextAM);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(50, "\n        ");
    __builder.OpenElement(51, "li");
    __builder.AddAttribute(52, "b-f854m0gn4m");
    __builder.AddMarkupContent(53, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/arb.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(54, "p");
    __builder.AddAttribute(55, "b-f854m0gn4m");
    __builder.AddContent(56, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextAE);
    __builder.CloseElement();
    __builder.CloseElement();
    __builder.AddMarkupContent(57, "\n        ");
    __builder.OpenElement(58, "li");
    __builder.AddAttribute(59, "b-f854m0gn4m");
    __builder.AddMarkupContent(60, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/flags/par.png\" b-f854m0gn4m>\n            ");
    __builder.OpenElement(61, "p");
    __builder.AddAttribute(62, "b-f854m0gn4m");
    __builder.AddContent(63, GarteNex.Mobile.App.Client.Resources.Resource.unWomanItem6TextIR);
    __builder.CloseElement();
    __builder.CloseElement();
    // After the p and li of the last item, this third close ends the list, so the hotline div
    // below is a sibling of the list, not a list item.
    __builder.CloseElement();
    __builder.AddMarkupContent(64, "\n    ");
    // Hotline block inside the container, after the list; its class value is the hook for its
    // styling.
    __builder.OpenElement(65, "div");
    __builder.AddAttribute(66, "class", "hotline");
    __builder.AddAttribute(67, "b-f854m0gn4m");
    __builder.OpenElement(68, "p");
    __builder.AddAttribute(69, "b-f854m0gn4m");
    __builder.AddContent(70, GarteNex.Mobile.App.Client.Resources.Resource.unWomanHotLine);
    __builder.CloseElement();
    // Call icon as raw markup placed after the paragraph but still inside the hotline div.
    __builder.AddMarkupContent(71, "\n        <img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/call.png\" b-f854m0gn4m>");
    // Closes the hotline div, then the page-container opened first; dropping either close leaves
    // the builder's element stack unbalanced.
    __builder.CloseElement();
    __builder.CloseElement();
  }
}
