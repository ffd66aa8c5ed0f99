/*
 * Renders a fixed page of two headed icon lists built from resource strings and bundled icon
 * paths. It reads nothing from View and sends no commands, so its output changes only if the
 * resource strings do. The first list has four icon items followed by an item holding an external
 * link. The second list has nine icon items. Each item is an li around a div, with the icon image
 * first and the text after it.
 */
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence;

/// <summary>
/// Tobacco influence page
/// </summary>
public class TobaccoInfluence<TArg> : PureComponentBase<TArg, View, Command>
{
    /// <summary>
    /// Emits several top-level frames with no wrapping element, so the headings and lists land
    /// directly inside whatever the parent opened around this component; in the tobacco control
    /// page, that is the tobaccoControls div. Sequence numbers run from 0 to 111 in source order
    /// with no gaps, so an added item needs new literal numbers rather than reused ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "h5");
        // Every element gets this same valueless attribute, so style rules selecting on it match
        // each element here.
        builder.AddAttribute(1, "b-f5oh70rgw2");
        // AddContent encodes its text, so any markup inside a resource string shows as literal
        // characters. Only the AddMarkupContent calls inject raw HTML.
        builder.AddContent(2, Resource.tobaccoControlPage3SectionHeader1);
        builder.CloseElement();
        // Whitespace-only frames keep the elements spaced apart; each has its own fixed sequence
        // number.
        builder.AddMarkupContent(3, "\n");
        builder.OpenElement(4, "ul");
        builder.AddAttribute(5, "b-f5oh70rgw2");
        builder.OpenElement(6, "li");
        builder.AddAttribute(7, "b-f5oh70rgw2");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "b-f5oh70rgw2");
        // The image and the whitespace after it form one raw markup frame. The text node that
        // follows sits beside it inside the same div.
        builder.AddMarkupContent(10, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/cough.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(11, Resource.tobaccoControlPage3Text1);
        // Closes div then li; each icon item in both lists ends with this pair.
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(12, "\n    ");
        builder.OpenElement(13, "li");
        builder.AddAttribute(14, "b-f5oh70rgw2");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "b-f5oh70rgw2");
        builder.AddMarkupContent(17, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/death.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(18, Resource.tobaccoControlPage3Text2);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(19, "\n    ");
        builder.OpenElement(20, "li");
        builder.AddAttribute(21, "b-f5oh70rgw2");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "b-f5oh70rgw2");
        builder.AddMarkupContent(24, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/drug.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(25, Resource.tobaccoControlPage3Text3);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(26, "\n    ");
        builder.OpenElement(27, "li");
        builder.AddAttribute(28, "b-f5oh70rgw2");
        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "b-f5oh70rgw2");
        builder.AddMarkupContent(31, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/brain.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(32, Resource.tobaccoControlPage3Text4);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(33, "\n    ");
        // The last item of the first list has no icon; its div carries class full-info and holds
        // only a link.
        builder.OpenElement(34, "li");
        builder.AddAttribute(35, "b-f5oh70rgw2");
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "full-info");
        builder.AddAttribute(38, "b-f5oh70rgw2");
        builder.OpenElement(39, "a");
        // Absolute href leading outside the app; its label comes from the full___ resource.
        builder.AddAttribute(40, "href", "https://www.ncdc.ge/Pages/User/Documents.aspx");
        builder.AddAttribute(41, "b-f5oh70rgw2");
        builder.AddContent(42, Resource.full___);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // Closes the first ul after the a, div and li closes above it.
        builder.CloseElement();
        builder.AddMarkupContent(43, "\n");
        builder.OpenElement(44, "h5");
        builder.AddAttribute(45, "b-f5oh70rgw2");
        // The second section reuses the same item shape with nine entries. Its text resources are
        // numbered 5 to 13, continuing from the first list's 1 to 4.
        builder.AddContent(46, Resource.tobaccoControlPage3SectionHeader2);
        builder.CloseElement();
        builder.AddMarkupContent(47, "\n");
        builder.OpenElement(48, "ul");
        builder.AddAttribute(49, "b-f5oh70rgw2");
        builder.OpenElement(50, "li");
        builder.AddAttribute(51, "b-f5oh70rgw2");
        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "b-f5oh70rgw2");
        builder.AddMarkupContent(54, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/pulse.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(55, Resource.tobaccoControlPage3Text5);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(56, "\n    ");
        builder.OpenElement(57, "li");
        builder.AddAttribute(58, "b-f5oh70rgw2");
        builder.OpenElement(59, "div");
        builder.AddAttribute(60, "b-f5oh70rgw2");
        builder.AddMarkupContent(61, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/co2.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(62, Resource.tobaccoControlPage3Text6);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(63, "\n    ");
        builder.OpenElement(64, "li");
        builder.AddAttribute(65, "b-f5oh70rgw2");
        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "b-f5oh70rgw2");
        builder.AddMarkupContent(68, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/mouth.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(69, Resource.tobaccoControlPage3Text7);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(70, "\n    ");
        builder.OpenElement(71, "li");
        builder.AddAttribute(72, "b-f5oh70rgw2");
        builder.OpenElement(73, "div");
        builder.AddAttribute(74, "b-f5oh70rgw2");
        builder.AddMarkupContent(75, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/nose.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(76, Resource.tobaccoControlPage3Text8);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(77, "\n    ");
        builder.OpenElement(78, "li");
        builder.AddAttribute(79, "b-f5oh70rgw2");
        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "b-f5oh70rgw2");
        builder.AddMarkupContent(82, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/lungs.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(83, Resource.tobaccoControlPage3Text9);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(84, "\n    ");
        builder.OpenElement(85, "li");
        builder.AddAttribute(86, "b-f5oh70rgw2");
        builder.OpenElement(87, "div");
        builder.AddAttribute(88, "b-f5oh70rgw2");
        builder.AddMarkupContent(89, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/trail.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(90, Resource.tobaccoControlPage3Text10);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(91, "\n    ");
        builder.OpenElement(92, "li");
        builder.AddAttribute(93, "b-f5oh70rgw2");
        builder.OpenElement(94, "div");
        builder.AddAttribute(95, "b-f5oh70rgw2");
        // The cough icon also appears on the first item of the first list, so icons are not unique
        // per item.
        builder.AddMarkupContent(96, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/cough.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(97, Resource.tobaccoControlPage3Text11);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(98, "\n    ");
        builder.OpenElement(99, "li");
        builder.AddAttribute(100, "b-f5oh70rgw2");
        builder.OpenElement(101, "div");
        builder.AddAttribute(102, "b-f5oh70rgw2");
        builder.AddMarkupContent(103, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/pig.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(104, Resource.tobaccoControlPage3Text12);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(105, "\n    ");
        builder.OpenElement(106, "li");
        builder.AddAttribute(107, "b-f5oh70rgw2");
        builder.OpenElement(108, "div");
        builder.AddAttribute(109, "b-f5oh70rgw2");
        builder.AddMarkupContent(110, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/heart.png\" b-f5oh70rgw2>\n            ");
        builder.AddContent(111, Resource.tobaccoControlPage3Text13);
        builder.CloseElement();
        builder.CloseElement();
        // Closes the second ul; the last item's div and li are closed just above.
        builder.CloseElement();
    }
}
