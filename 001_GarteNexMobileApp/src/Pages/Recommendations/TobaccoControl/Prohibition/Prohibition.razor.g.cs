#pragma warning disable 1591

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Prohibition
{
    public class Prohibition<TArg> : global::GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, "b-19jrpxvqze");
            __builder.OpenElement(2, "li");
            __builder.AddAttribute(3, "b-19jrpxvqze");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "b-19jrpxvqze");
            __builder.AddMarkupContent(6, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/public-spaces.png\" b-19jrpxvqze>\n            ");
            __builder.AddContent(7, Client.Resources.Resource.tobaccoControlPage1Text1);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(8, "\n    ");
            __builder.OpenElement(9, "li");
            __builder.AddAttribute(10, "b-19jrpxvqze");
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "b-19jrpxvqze");
            __builder.AddMarkupContent(13, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/public-transport.png\" b-19jrpxvqze>\n            ");
            __builder.AddContent(14, Client.Resources.Resource.tobaccoControlPage1Text2);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(15, "\n    ");
            __builder.OpenElement(16, "li");
            __builder.AddAttribute(17, "b-19jrpxvqze");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "b-19jrpxvqze");
            __builder.AddMarkupContent(20, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/building.png\" b-19jrpxvqze>\n            ");
            __builder.AddContent(21, Client.Resources.Resource.tobaccoControlPage1Text3);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\n    ");
            __builder.OpenElement(23, "li");
            __builder.AddAttribute(24, "b-19jrpxvqze");
            __builder.OpenElement(25, "div");
            __builder.AddAttribute(26, "b-19jrpxvqze");
            __builder.AddMarkupContent(27, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/fuel.png\" b-19jrpxvqze>\n            ");
            __builder.AddContent(28, Client.Resources.Resource.tobaccoControlPage1Text4);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\n    ");
            __builder.OpenElement(30, "li");
            __builder.AddAttribute(31, "b-19jrpxvqze");
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "b-19jrpxvqze");
            __builder.AddMarkupContent(34, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/tobacco.png\" b-19jrpxvqze>\n            ");
            __builder.OpenElement(35, "span");
            __builder.AddAttribute(36, "class", "with-newlines");
            __builder.AddAttribute(37, "b-19jrpxvqze");
            __builder.AddContent(38, Client.Resources.Resource.tobaccoControlPage1Text5);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(39, "\n    ");
            __builder.OpenElement(40, "li");
            __builder.AddAttribute(41, "b-19jrpxvqze");
            __builder.OpenElement(42, "div");
            __builder.AddAttribute(43, "class", "full-info");
            __builder.AddAttribute(44, "b-19jrpxvqze");
            __builder.OpenElement(45, "a");
            __builder.AddAttribute(46, "href", "https://www.ncdc.ge/Pages/User/Content.aspx");
            __builder.AddAttribute(47, "b-19jrpxvqze");
            __builder.AddContent(48, Client.Resources.Resource.full___);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
