/*
 * Renders a static page of resource strings: an intro paragraph, a heading, a four-item list with
 * numbered icons and a closing paragraph with the warning class. Nothing reads the View or sends a
 * Command, so every render gives the same output. AddItem builds each list entry and uses eleven
 * sequence numbers per call, which sets the numbering of the frames around it.
 */
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo
{
    public class WhatToDo<TArg> : GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// Valueless marker attribute put on every element here, including the img markup built in
        /// AddItem, so styles scoped to it reach all of them.
        /// </summary>
        private const string ScopeId = "b-d3cq6ccu2p";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "flex direction-column gap-16");
            __builder.AddAttribute(2, ScopeId);
            __builder.OpenElement(3, "p");
            __builder.AddAttribute(4, ScopeId);
            __builder.AddContent(5, Resource.unWomanItem3Text1);
            __builder.CloseElement();
            __builder.AddMarkupContent(6, "\n\n    ");
            __builder.OpenElement(7, "h5");
            __builder.AddAttribute(8, ScopeId);
            __builder.AddContent(9, Resource.unWomanItem3Text2);
            __builder.CloseElement();
            __builder.AddMarkupContent(10, "\n\n    ");
            __builder.OpenElement(11, "ul");
            __builder.AddAttribute(12, ScopeId);
            // AddItem at 13 uses 13-23, so the next frame is 24. Each later call starts 12 after
            // the one before, because one slot goes to the whitespace between items.
            AddItem(__builder, 13, "1.png", Resource.unWomanItem3Text3);
            __builder.AddMarkupContent(24, "\n        ");
            AddItem(__builder, 25, "2.png", Resource.unWomanItem3Text4);
            __builder.AddMarkupContent(36, "\n        ");
            AddItem(__builder, 37, "3.png", Resource.unWomanItem3Text5);
            __builder.AddMarkupContent(48, "\n        ");
            AddItem(__builder, 49, "4.png", Resource.unWomanItem3Text6);
            __builder.CloseElement();
            __builder.AddMarkupContent(60, "\n\n    ");
            __builder.OpenElement(61, "p");
            __builder.AddAttribute(62, "class", "warning");
            __builder.AddAttribute(63, ScopeId);
            __builder.AddContent(64, Resource.unWomanItem3Text7);
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Builds li &gt; div &gt; (icon img markup, div.text &gt; p) and closes the four elements
        /// it opened. The icon is a file name appended to the shared icons folder, so "3.png" gives
        /// .../icons/3.png.
        /// </summary>
        private static void AddItem(RenderTreeBuilder builder, int sequence, string icon, string text)
        {
            builder.OpenElement(sequence, "li");
            builder.AddAttribute(sequence + 1, ScopeId);
            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, ScopeId);
            builder.AddMarkupContent(sequence + 4, "<img src=\"_content/GarteNex.Mobile.App.Client/assets/media/icons/" + icon + "\" " + ScopeId + ">\n                ");
            builder.OpenElement(sequence + 5, "div");
            builder.AddAttribute(sequence + 6, "class", "text");
            builder.AddAttribute(sequence + 7, ScopeId);
            builder.OpenElement(sequence + 8, "p");
            builder.AddAttribute(sequence + 9, ScopeId);
            // Text goes in as encoded content, while the img tag above is raw markup with the
            // marker appended as a bare attribute.
            builder.AddContent(sequence + 10, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
