/*
 * Renders a fixed, non-interactive list of six illustrated entries: each list item holds an icon
 * image followed by a heading and a paragraph, both read from the `Resource` strings. The output
 * never reads `View` and never sends a `Command`, so it is the same on every render. It changes
 * only through the localized text the `Resource` properties return. Each entry follows the same
 * nesting: `li` > `div` > (`img`, `div.text` > (`h5`, `p`)). Every element also carries the same
 * valueless attribute, so styles keyed to it apply to the whole list.
 */
using System.Collections.Concurrent;
using GarteNex.Platform.Mvu;
using Radzen;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations;

using Fills;
using Fills.Unit;
using GarteNex.Mobile.App.Client.Resources;
using static Fills.Operators.Main;
using Radzen.Blazor.Rendering;

/// <summary>
/// Uses the `PureComponentBase` contract with this page's `View` and `Command` types. Only the
/// render override is shown, so nothing here reacts to state or messages.
/// </summary>
public class DomesticViolenceVariations<TArg> : PureComponentBase<TArg, View, Command>
{
    /// <summary>
    /// Sequence numbers run from 0 to 96 and must stay unique and fixed per call site. Blazor's
    /// diffing matches elements by these numbers between renders, so reusing or reordering them can
    /// make updates patch the wrong node. When inserting an entry, give it fresh numbers rather
    /// than shifting the existing ones.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // This outer list is opened here and closed by the very last `CloseElement`. All six
        // entries are siblings inside it.
        __builder.OpenElement(0, "ul");
        // A valueless attribute repeated on every element below. Any element added to this list
        // needs it too, or styles scoped by it will not reach that element.
        __builder.AddAttribute(1, "b-559ggni6vt");
        __builder.OpenElement(2, "li");
        __builder.AddAttribute(3, "b-559ggni6vt");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "b-559ggni6vt");
        // The image tag and the whitespace after it are emitted together as one raw markup block,
        // not built element by element. The icon file number matches the entry's position: 1.png
        // for the first entry up to 6.png for the sixth.
        __builder.AddMarkupContent(6, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/1.png\" b-559ggni6vt>\n            ");
        __builder.OpenElement(7, "div");
        // The `text` class marks the block that holds the heading and paragraph, apart from the
        // icon.
        __builder.AddAttribute(8, "class", "text");
        __builder.AddAttribute(9, "b-559ggni6vt");
        __builder.OpenElement(10, "h5");
        __builder.AddAttribute(11, "b-559ggni6vt");
        // `AddContent` with a plain string HTML-encodes it. Any tags inside the resource text
        // therefore appear as literal characters, unlike the pages that cast their resource to
        // `MarkupString`.
        __builder.AddContent(12, Resource.unWomanItem2Text2Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(13, "\n                ");
        __builder.OpenElement(14, "p");
        __builder.AddAttribute(15, "b-559ggni6vt");
        __builder.AddContent(16, Resource.unWomanItem2Text2);
        __builder.CloseElement();
        // Three closes in a row end the `div.text`, the entry's wrapper `div`, and the `li`, in
        // that order.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        // A whitespace-only text node between entries. It keeps spacing the same as it would be
        // with line breaks in markup.
        __builder.AddMarkupContent(17, "\n    ");
        __builder.OpenElement(18, "li");
        __builder.AddAttribute(19, "b-559ggni6vt");
        __builder.OpenElement(20, "div");
        __builder.AddAttribute(21, "b-559ggni6vt");
        __builder.AddMarkupContent(22, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/2.png\" b-559ggni6vt>\n            ");
        __builder.OpenElement(23, "div");
        __builder.AddAttribute(24, "class", "text");
        __builder.AddAttribute(25, "b-559ggni6vt");
        __builder.OpenElement(26, "h5");
        __builder.AddAttribute(27, "b-559ggni6vt");
        __builder.AddContent(28, Resource.unWomanItem2Text3Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(29, "\n                ");
        __builder.OpenElement(30, "p");
        __builder.AddAttribute(31, "b-559ggni6vt");
        __builder.AddContent(32, Resource.unWomanItem2Text3);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(33, "\n    ");
        __builder.OpenElement(34, "li");
        __builder.AddAttribute(35, "b-559ggni6vt");
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "b-559ggni6vt");
        __builder.AddMarkupContent(38, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/3.png\" b-559ggni6vt>\n            ");
        __builder.OpenElement(39, "div");
        __builder.AddAttribute(40, "class", "text");
        __builder.AddAttribute(41, "b-559ggni6vt");
        __builder.OpenElement(42, "h5");
        __builder.AddAttribute(43, "b-559ggni6vt");
        __builder.AddContent(44, Resource.unWomanItem2Text4Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(45, "\n                ");
        __builder.OpenElement(46, "p");
        __builder.AddAttribute(47, "b-559ggni6vt");
        __builder.AddContent(48, Resource.unWomanItem2Text4);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(49, "\n    ");
        __builder.OpenElement(50, "li");
        __builder.AddAttribute(51, "b-559ggni6vt");
        __builder.OpenElement(52, "div");
        __builder.AddAttribute(53, "b-559ggni6vt");
        __builder.AddMarkupContent(54, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/4.png\" b-559ggni6vt>\n            ");
        __builder.OpenElement(55, "div");
        __builder.AddAttribute(56, "class", "text");
        __builder.AddAttribute(57, "b-559ggni6vt");
        __builder.OpenElement(58, "h5");
        __builder.AddAttribute(59, "b-559ggni6vt");
        __builder.AddContent(60, Resource.unWomanItem2Text5Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(61, "\n                ");
        __builder.OpenElement(62, "p");
        __builder.AddAttribute(63, "b-559ggni6vt");
        __builder.AddContent(64, Resource.unWomanItem2Text5);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(65, "\n    ");
        __builder.OpenElement(66, "li");
        __builder.AddAttribute(67, "b-559ggni6vt");
        __builder.OpenElement(68, "div");
        __builder.AddAttribute(69, "b-559ggni6vt");
        __builder.AddMarkupContent(70, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/5.png\" b-559ggni6vt>\n            ");
        __builder.OpenElement(71, "div");
        __builder.AddAttribute(72, "class", "text");
        __builder.AddAttribute(73, "b-559ggni6vt");
        __builder.OpenElement(74, "h5");
        __builder.AddAttribute(75, "b-559ggni6vt");
        __builder.AddContent(76, Resource.unWomanItem2Text6Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(77, "\n                ");
        __builder.OpenElement(78, "p");
        __builder.AddAttribute(79, "b-559ggni6vt");
        __builder.AddContent(80, Resource.unWomanItem2Text6);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(81, "\n    ");
        __builder.OpenElement(82, "li");
        __builder.AddAttribute(83, "b-559ggni6vt");
        __builder.OpenElement(84, "div");
        __builder.AddAttribute(85, "b-559ggni6vt");
        __builder.AddMarkupContent(86, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/6.png\" b-559ggni6vt>\n            ");
        __builder.OpenElement(87, "div");
        __builder.AddAttribute(88, "class", "text");
        __builder.AddAttribute(89, "b-559ggni6vt");
        __builder.OpenElement(90, "h5");
        __builder.AddAttribute(91, "b-559ggni6vt");
        // The sixth entry pairs icon 6.png with the `Text1` title and body. The `Resource` names
        // therefore do not follow the on-screen order: entries one to five use `Text2` to `Text6`,
        // and the last uses `Text1`.
        __builder.AddContent(92, Resource.unWomanItem2Text1Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(93, "\n                ");
        __builder.OpenElement(94, "p");
        __builder.AddAttribute(95, "b-559ggni6vt");
        __builder.AddContent(96, Resource.unWomanItem2Text1);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        // Closes the outer `ul` opened at sequence 0.
        __builder.CloseElement();
    }
}
