#pragma warning disable 1591

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage
{
    using Fills;

    public class EarlyMarriage<TArg> : global::GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (View.EarlyMarriageOption.TryGetValue(out var option))
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "b-1n9d1tnum5");
                switch (option)
                {
                    case EarlyMarriage.WhatIsEarlyMarriage o:
                        __Blazor.GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriage.TypeInference.CreateWhatIsEarlyMarriage_0(__builder, 2, 3, this, 4, o.Item, 5, new System.Action<EarlyMarriage<TArg>,WhatIsEarlyMarriage.Command>((a,c) => a.Send(Command.NewWhatIsEarlyMarriage(c))));
                        break;
                    case EarlyMarriage.EarlyMarriageLegalRegulation o:
                        __Blazor.GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriage.TypeInference.CreateEarlyMarriageLegalRegulation_1(__builder, 6, 7, this, 8, o.Item, 9, new System.Action<EarlyMarriage<TArg>,EarlyMarriageLegalRegulation.Command>((a,c) => a.Send(Command.NewEarlyMarriageLegalRegulation(c))));
                        break;
                    case EarlyMarriage.WhatToDoEarlyMarriageRisk o:
                        __Blazor.GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriage.TypeInference.CreateWhatToDoEarlyMarriageRisk_2(__builder, 10, 11, this, 12, o.Item, 13, new System.Action<EarlyMarriage<TArg>,WhatToDoEarlyMarriageRisk.Command>((a,c) => a.Send(Command.NewWhatToDoEarlyMarriageRisk(c))));
                        break;
                    case EarlyMarriage.EarlyMarriageOffenderPunishment o:
                        __Blazor.GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriage.TypeInference.CreateEarlyMarriageOffenderPunishment_3(__builder, 14, 15, this, 16, o.Item, 17, new System.Action<EarlyMarriage<TArg>,EarlyMarriageOffenderPunishment.Command>((a,c) => a.Send(Command.NewEarlyMarriageOffenderPunishment(c))));
                        break;
                }
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(18, "ul");
                __builder.AddAttribute(19, "b-1n9d1tnum5");
                __builder.OpenElement(20, "li");
                __builder.AddAttribute(21, "b-1n9d1tnum5");
                __builder.OpenElement(22, "div");
                __builder.AddAttribute(23, "b-1n9d1tnum5");
                __builder.AddMarkupContent(24, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-1n9d1tnum5>\n                ");
                __builder.OpenElement(25, "a");
                __builder.AddAttribute(26, "href", "recommendations/early-marriage/what-is-early-marriage");
                __builder.AddAttribute(27, "b-1n9d1tnum5");
                __builder.AddContent(28, Client.Resources.Resource.earlyMarriage1);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(29, "\n        ");
                __builder.OpenElement(30, "li");
                __builder.AddAttribute(31, "b-1n9d1tnum5");
                __builder.OpenElement(32, "div");
                __builder.AddAttribute(33, "b-1n9d1tnum5");
                __builder.AddMarkupContent(34, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-1n9d1tnum5>\n                ");
                __builder.OpenElement(35, "a");
                __builder.AddAttribute(36, "href", "recommendations/early-marriage/early-marriage-legal-regulation");
                __builder.AddAttribute(37, "b-1n9d1tnum5");
                __builder.AddContent(38, Client.Resources.Resource.earlyMarriage2);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(39, "\n        ");
                __builder.OpenElement(40, "li");
                __builder.AddAttribute(41, "b-1n9d1tnum5");
                __builder.OpenElement(42, "div");
                __builder.AddAttribute(43, "b-1n9d1tnum5");
                __builder.AddMarkupContent(44, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-1n9d1tnum5>\n                ");
                __builder.OpenElement(45, "a");
                __builder.AddAttribute(46, "href", "recommendations/early-marriage/what-to-do-early-marriage-risk");
                __builder.AddAttribute(47, "b-1n9d1tnum5");
                __builder.AddContent(48, Client.Resources.Resource.earlyMarriage3);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(49, "\n        ");
                __builder.OpenElement(50, "li");
                __builder.AddAttribute(51, "b-1n9d1tnum5");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "b-1n9d1tnum5");
                __builder.AddMarkupContent(54, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/bullet.png\" b-1n9d1tnum5>\n                ");
                __builder.OpenElement(55, "a");
                __builder.AddAttribute(56, "href", "recommendations/early-marriage/early-marriage-offender-punishment");
                __builder.AddAttribute(57, "b-1n9d1tnum5");
                __builder.AddContent(58, Client.Resources.Resource.earlyMarriage4);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
