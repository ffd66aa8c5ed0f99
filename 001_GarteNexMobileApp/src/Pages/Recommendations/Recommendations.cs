/*
 * Renders the recommendations page from its View. When View holds a selected recommendation, the
 * matching topic's child component is nested inside the outer div. Otherwise the page draws a link
 * menu of four topics, plus a department section when View asks for it. Each child gets this
 * component as its Arg and a Dispatch callback. That callback wraps the child's command in the
 * matching case of this page's Command and hands it to Send, so child messages travel up through
 * this page. The method keeps no state of its own; each render reads only View.
 */
using System;
using Fills;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Recommendations;

/// <summary>
/// View recommendations page
/// </summary>
public class Recommendations<TArg> : PureComponentBase<TArg, View, Command>
{
    /// <summary>
    /// Builds the whole tree on each render. Every OpenElement or OpenComponent is matched by a
    /// Close call before the method returns, and an unbalanced pair would leave the tree malformed.
    /// Sequence numbers are fixed literals per call site so the renderer's diff can match frames
    /// between renders, so they must not be computed or shared between call sites.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mx-12 recommendations");
        // The same valueless attribute goes on every element this component emits, so style rules
        // selecting on it match each of those elements.
        builder.AddAttribute(2, "b-kzmynnhtd7");

        // selected recommendation
        if (View.RecommendationsOption.TryGetValue(out Recommendations recommendations))
        {
            // The switch has no default branch, so a Recommendations case outside these four
            // leaves the outer div empty.
            switch (recommendations)
            {
                case Recommendations.DomesticViolence domesticViolence:
                    // The child is typed with this page as its Arg type, which lets the Dispatch
                    // lambda below receive this instance and call its Send.
                    builder.OpenComponent<DomesticViolence.DomesticViolence<Recommendations<TArg>>>(3);
                    builder.AddAttribute(4, "Arg", this);
                    builder.AddAttribute(5, "View", domesticViolence.Item);
                    // Wraps the child's command c as Command.NewDomesticViolence(c) and sends it
                    // through a, the Arg passed above, which is this component. The other three
                    // cases follow the same pattern with their own Command case.
                    builder.AddAttribute(6, "Dispatch", new Action<Recommendations<TArg>, DomesticViolence.Command>((a, c) => a.Send(Command.NewDomesticViolence(c))));
                    builder.CloseComponent();
                    break;
                case Recommendations.TobaccoControl tobaccoControl:
                    builder.OpenComponent<TobaccoControl.TobaccoControl<Recommendations<TArg>>>(7);
                    builder.AddAttribute(8, "Arg", this);
                    builder.AddAttribute(9, "View", tobaccoControl.Item);
                    builder.AddAttribute(10, "Dispatch", new Action<Recommendations<TArg>, TobaccoControl.Command>((a, c) => a.Send(Command.NewTobaccoControl(c))));
                    builder.CloseComponent();
                    break;
                case Recommendations.NaturalDisasters naturalDisasters:
                    builder.OpenComponent<NaturalDisasters.NaturalDisasters<Recommendations<TArg>>>(11);
                    builder.AddAttribute(12, "Arg", this);
                    builder.AddAttribute(13, "View", naturalDisasters.Item);
                    builder.AddAttribute(14, "Dispatch", new Action<Recommendations<TArg>, NaturalDisasters.Command>((a, c) => a.Send(Command.NewNaturalDisasters(c))));
                    builder.CloseComponent();
                    break;
                case Recommendations.EarlyMarriage earlyMarriage:
                    builder.OpenComponent<EarlyMarriage.EarlyMarriage<Recommendations<TArg>>>(15);
                    builder.AddAttribute(16, "Arg", this);
                    builder.AddAttribute(17, "View", earlyMarriage.Item);
                    builder.AddAttribute(18, "Dispatch", new Action<Recommendations<TArg>, EarlyMarriage.Command>((a, c) => a.Send(Command.NewEarlyMarriage(c))));
                    builder.CloseComponent();
                    break;
            }
        }
        // all recommendations list
        else
        {
            // Menu shown when no recommendation is selected. Each item is an icon plus a link
            // whose relative href names the topic. The menu order (domestic violence, natural
            // disasters, tobacco control, early marriage) differs from the switch order, and
            // neither depends on the other.
            builder.OpenElement(19, "ul");
            builder.AddAttribute(20, "b-kzmynnhtd7");
            builder.OpenElement(21, "li");
            builder.AddAttribute(22, "b-kzmynnhtd7");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "b-kzmynnhtd7");
            // Markup content goes in as raw HTML, while the AddContent calls for the link labels
            // render their resource strings as encoded text.
            builder.AddMarkupContent(25, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/domestic-violence.png\" b-kzmynnhtd7>\n                    ");
            builder.OpenElement(26, "a");
            builder.AddAttribute(27, "href", "recommendations/domestic-violence");
            builder.AddAttribute(28, "b-kzmynnhtd7");
            builder.AddContent(29, Resource.domesticViolence);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // Whitespace-only text frames separate the list items, each with its own fixed
            // sequence number like any other frame.
            builder.AddMarkupContent(30, "\n            ");
            builder.OpenElement(31, "li");
            builder.AddAttribute(32, "b-kzmynnhtd7");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "b-kzmynnhtd7");
            builder.AddMarkupContent(35, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/natural-disasters.png\" b-kzmynnhtd7>\n                    ");
            builder.OpenElement(36, "a");
            builder.AddAttribute(37, "href", "recommendations/natural-disasters");
            builder.AddAttribute(38, "b-kzmynnhtd7");
            builder.AddContent(39, Resource.naturalDisasters);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(40, "\n            ");
            builder.OpenElement(41, "li");
            builder.AddAttribute(42, "b-kzmynnhtd7");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "b-kzmynnhtd7");
            builder.AddMarkupContent(45, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/tobacco-control.png\" b-kzmynnhtd7>\n                    ");
            builder.OpenElement(46, "a");
            builder.AddAttribute(47, "href", "recommendations/tobacco-control");
            builder.AddAttribute(48, "b-kzmynnhtd7");
            builder.AddContent(49, Resource.tobaccoControl);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(50, "\n            ");
            builder.OpenElement(51, "li");
            builder.AddAttribute(52, "b-kzmynnhtd7");
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "b-kzmynnhtd7");
            builder.AddMarkupContent(55, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/early-marriage.png\" b-kzmynnhtd7>\n                    ");
            builder.OpenElement(56, "a");
            builder.AddAttribute(57, "href", "recommendations/early-marriage");
            builder.AddAttribute(58, "b-kzmynnhtd7");
            builder.AddContent(59, Resource.earlyMarriage);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // Closes the ul; the three closes before it end the last a, div and li.
            builder.CloseElement();

            // human rights protection department
            if (View.ShowHumanRightsProtectionDepartment)
            {
                builder.OpenElement(60, "h4");
                builder.AddAttribute(61, "b-kzmynnhtd7");
                builder.AddContent(62, Resource.humanRightsProtectionDepartment);
                builder.CloseElement();
                builder.AddMarkupContent(63, "\n            ");
                builder.OpenElement(64, "ul");
                builder.AddAttribute(65, "b-kzmynnhtd7");
                builder.OpenElement(66, "li");
                builder.AddAttribute(67, "b-kzmynnhtd7");
                builder.OpenElement(68, "div");
                builder.AddAttribute(69, "b-kzmynnhtd7");
                builder.AddMarkupContent(70, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/instructions.png\" alt=\"Instructions\" b-kzmynnhtd7>\n                        ");
                builder.OpenElement(71, "a");
                // Unlike the menu links, this href is absolute, so it leads outside the app's
                // relative routes.
                builder.AddAttribute(72, "href", "https://heyzine.com/flip-book/7857e1594d.html");
                builder.AddAttribute(73, "b-kzmynnhtd7");
                builder.AddContent(74, Resource.restrainingOrderInstructions);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        // Closes the outer div opened at the top, which both branches share.
        builder.CloseElement();
    }
}
