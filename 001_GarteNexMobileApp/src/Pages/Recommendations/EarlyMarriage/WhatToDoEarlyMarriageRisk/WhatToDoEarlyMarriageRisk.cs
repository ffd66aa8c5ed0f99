/*
 * Renders a fixed three-item list of resource texts paired with icons 1.png to 3.png, without
 * reading the View or sending any Command. AddItem emits each entry with eleven sequence numbers,
 * which is why the calls start at 2, 14 and 26 and the whitespace frames sit at 13 and 25.
 */
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk
{
    public class WhatToDoEarlyMarriageRisk<TArg> : GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// Valueless scope marker applied to each element and to the img markup.
        /// </summary>
        private const string ScopeId = "b-6qxme8c27i";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, ScopeId);
            AddItem(__builder, 2, "1.png", Resource.earlyMarriagePage3Text1);
            __builder.AddMarkupContent(13, "\n    ");
            AddItem(__builder, 14, "2.png", Resource.earlyMarriagePage3Text2);
            __builder.AddMarkupContent(25, "\n    ");
            AddItem(__builder, 26, "3.png", Resource.earlyMarriagePage3Text3);
            __builder.CloseElement();
        }

        /// <summary>
        /// Each call nests li &gt; div &gt; (img markup, div.text &gt; p). The img tag is raw
        /// markup with the marker added as a bare attribute, while the text goes in as encoded
        /// content.
        /// </summary>
        private static void AddItem(RenderTreeBuilder builder, int sequence, string icon, string text)
        {
            builder.OpenElement(sequence, "li");
            builder.AddAttribute(sequence + 1, ScopeId);
            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, ScopeId);
            builder.AddMarkupContent(sequence + 4, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/" + icon + "\" " + ScopeId + ">\n            ");
            builder.OpenElement(sequence + 5, "div");
            builder.AddAttribute(sequence + 6, "class", "text");
            builder.AddAttribute(sequence + 7, ScopeId);
            builder.OpenElement(sequence + 8, "p");
            builder.AddAttribute(sequence + 9, ScopeId);
            builder.AddContent(sequence + 10, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
