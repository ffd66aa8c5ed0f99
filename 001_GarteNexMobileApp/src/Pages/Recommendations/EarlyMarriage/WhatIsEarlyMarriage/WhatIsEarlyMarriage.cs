/*
 * Renders one resource paragraph inside a flex column container. It does not read the View or send
 * a Command, so every render gives the same output.
 */
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage
{
    public class WhatIsEarlyMarriage<TArg> : GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// Valueless scope marker set on both elements.
        /// </summary>
        private const string ScopeId = "b-o5r6alpxln";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "flex direction-column gap-16");
            __builder.AddAttribute(2, ScopeId);
            __builder.OpenElement(3, "p");
            __builder.AddAttribute(4, ScopeId);
            __builder.AddContent(5, Resource.earlyMarriagePage1Text1);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
