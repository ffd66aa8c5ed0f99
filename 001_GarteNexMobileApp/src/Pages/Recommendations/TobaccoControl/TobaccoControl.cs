/*
 * Renders the tobacco control page. When View holds a selected sub-page, that sub-page's child
 * component is wrapped in a div; otherwise a bullet list links to the four sub-pages. As in the
 * recommendations page that nests this one, each child gets this component as Arg and a Dispatch
 * callback. The callback lifts the child's command into this page's Command and passes it to Send,
 * so messages climb one level per page. Nothing is stored between renders; the output depends on
 * View alone.
 */
using System;
using Fills;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl;

/// <summary>
/// Tobacco control page
/// </summary>
public class TobaccoControl<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The wrapping div with class tobaccoControls is opened only in this branch and closed at
        // its end. The link list in the else branch is therefore emitted with no surrounding
        // element of its own.
        if (View.TobaccoControlsOption.TryGetValue(out TobaccoControls tobaccoControl))
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tobaccoControls");
            builder.AddAttribute(2, "b-c03kqvllsd");

            // No default case, so an unmatched value still produces the empty wrapping div.
            switch (tobaccoControl)
            {
                case TobaccoControls.Law law:
                    builder.OpenComponent<Law.Law<TobaccoControl<TArg>>>(3);
                    builder.AddAttribute(4, "Arg", this);
                    builder.AddAttribute(5, "View", law.Item);
                    // Wraps the child's command c as Command.NewLaw(c) and sends it via a, which
                    // is this component given as Arg. Each other case does the same with its own
                    // Command case.
                    builder.AddAttribute(6, "Dispatch", new Action<TobaccoControl<TArg>, Law.Command>((a, c) => a.Send(Command.NewLaw(c))));
                    builder.CloseComponent();
                    break;
                case TobaccoControls.Prohibition prohibition:
                    builder.OpenComponent<Prohibition.Prohibition<TobaccoControl<TArg>>>(7);
                    builder.AddAttribute(8, "Arg", this);
                    builder.AddAttribute(9, "View", prohibition.Item);
                    builder.AddAttribute(10, "Dispatch", new Action<TobaccoControl<TArg>, Prohibition.Command>((a, c) => a.Send(Command.NewProhibition(c))));
                    builder.CloseComponent();
                    break;
                case TobaccoControls.QuitSmoking quitSmoking:
                    builder.OpenComponent<QuitSmoking.QuitSmoking<TobaccoControl<TArg>>>(11);
                    builder.AddAttribute(12, "Arg", this);
                    builder.AddAttribute(13, "View", quitSmoking.Item);
                    builder.AddAttribute(14, "Dispatch", new Action<TobaccoControl<TArg>, QuitSmoking.Command>((a, c) => a.Send(Command.NewQuitSmoking(c))));
                    builder.CloseComponent();
                    break;
                case TobaccoControls.TobaccoInfluence tobaccoInfluence:
                    builder.OpenComponent<TobaccoInfluence.TobaccoInfluence<TobaccoControl<TArg>>>(15);
                    builder.AddAttribute(16, "Arg", this);
                    builder.AddAttribute(17, "View", tobaccoInfluence.Item);
                    builder.AddAttribute(18, "Dispatch", new Action<TobaccoControl<TArg>, TobaccoInfluence.Command>((a, c) => a.Send(Command.NewTobaccoInfluence(c))));
                    builder.CloseComponent();
                    break;
            }

            builder.CloseElement();
        }
        else
        {
            // Sequence numbers continue from the other branch instead of restarting, so frames
            // from the two branches never share a number.
            builder.OpenElement(19, "ul");
            builder.AddAttribute(20, "b-c03kqvllsd");
            builder.OpenElement(21, "li");
            builder.AddAttribute(22, "b-c03kqvllsd");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "b-c03kqvllsd");
            // All four items use the same bullet icon; only the relative href and the label
            // differ.
            builder.AddMarkupContent(25, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-c03kqvllsd>\n                ");
            builder.OpenElement(26, "a");
            // The label resources are numbered in list order, not by route: tobaccoControl1 labels
            // the prohibition link and tobaccoControl2 the law link. Reordering the items means
            // moving each label together with its href.
            builder.AddAttribute(27, "href", "recommendations/tobacco-control/prohibition");
            builder.AddAttribute(28, "b-c03kqvllsd");
            builder.AddContent(29, Resource.tobaccoControl1);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(30, "\n        ");
            builder.OpenElement(31, "li");
            builder.AddAttribute(32, "b-c03kqvllsd");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "b-c03kqvllsd");
            builder.AddMarkupContent(35, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-c03kqvllsd>\n                ");
            builder.OpenElement(36, "a");
            builder.AddAttribute(37, "href", "recommendations/tobacco-control/law");
            builder.AddAttribute(38, "b-c03kqvllsd");
            builder.AddContent(39, Resource.tobaccoControl2);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(40, "\n        ");
            builder.OpenElement(41, "li");
            builder.AddAttribute(42, "b-c03kqvllsd");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "b-c03kqvllsd");
            builder.AddMarkupContent(45, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-c03kqvllsd>\n                ");
            builder.OpenElement(46, "a");
            builder.AddAttribute(47, "href", "recommendations/tobacco-control/tobacco-influence");
            builder.AddAttribute(48, "b-c03kqvllsd");
            builder.AddContent(49, Resource.tobaccoControl3);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(50, "\n        ");
            builder.OpenElement(51, "li");
            builder.AddAttribute(52, "b-c03kqvllsd");
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "b-c03kqvllsd");
            builder.AddMarkupContent(55, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-c03kqvllsd>\n                ");
            builder.OpenElement(56, "a");
            builder.AddAttribute(57, "href", "recommendations/tobacco-control/quit-smoking");
            builder.AddAttribute(58, "b-c03kqvllsd");
            builder.AddContent(59, Resource.tobaccoControl4);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // Closes the ul; the three closes before it end the last a, div and li.
            builder.CloseElement();
        }
    }
}
