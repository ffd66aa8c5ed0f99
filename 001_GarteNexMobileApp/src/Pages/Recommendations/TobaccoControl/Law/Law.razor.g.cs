#pragma warning disable 1591

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law
{
    public class Law<TArg> : global::GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, "b-hamqw847gk");
            __builder.OpenElement(2, "li");
            __builder.AddAttribute(3, "b-hamqw847gk");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "b-hamqw847gk");
            __builder.AddMarkupContent(6, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-hamqw847gk>\n            ");
            __builder.AddContent(7, Client.Resources.Resource.tobaccoControlPage2Text1);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(8, "\n    ");
            __builder.OpenElement(9, "li");
            __builder.AddAttribute(10, "b-hamqw847gk");
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "b-hamqw847gk");
            __builder.AddMarkupContent(13, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-hamqw847gk>\n            ");
            __builder.AddContent(14, Client.Resources.Resource.tobaccoControlPage2Text2);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(15, "\n    ");
            __builder.OpenElement(16, "li");
            __builder.AddAttribute(17, "b-hamqw847gk");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "b-hamqw847gk");
            __builder.AddMarkupContent(20, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-hamqw847gk>\n            ");
            __builder.AddContent(21, Client.Resources.Resource.tobaccoControlPage2Text3);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\n    ");
            __builder.OpenElement(23, "li");
            __builder.AddAttribute(24, "b-hamqw847gk");
            __builder.OpenElement(25, "div");
            __builder.AddAttribute(26, "b-hamqw847gk");
            __builder.AddMarkupContent(27, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/exclamation.png\" b-hamqw847gk>\n            ");
            __builder.AddContent(28, Client.Resources.Resource.tobaccoControlPage2Text4);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\n");
            __builder.OpenElement(30, "div");
            __builder.AddAttribute(31, "class", "warning-bg");
            __builder.AddAttribute(32, "b-hamqw847gk");
            __builder.OpenElement(33, "span");
            __builder.AddAttribute(34, "class", "with-newlines");
            __builder.AddAttribute(35, "b-hamqw847gk");
            __builder.AddContent(36, Client.Resources.Resource.tobaccoControlPage2Text5);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(37, "\n");
            __builder.OpenElement(38, "div");
            __builder.AddAttribute(39, "class", "warning mt-3");
            __builder.AddAttribute(40, "b-hamqw847gk");
            __builder.OpenElement(41, "span");
            __builder.AddAttribute(42, "class", "with-newlines");
            __builder.AddAttribute(43, "b-hamqw847gk");
            __builder.AddContent(44, Client.Resources.Resource.tobaccoControlPage2Text6);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
