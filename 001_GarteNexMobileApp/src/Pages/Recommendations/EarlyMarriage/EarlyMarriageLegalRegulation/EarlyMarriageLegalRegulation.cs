/*
 * Renders a static page with two blocks, each a paragraph followed by an icon list. The first list
 * has three items and the second has two, and all the text comes from resources. The View and
 * Command types play no part in rendering, so the output is the same on every render. AddItem
 * emits each entry using eleven sequence numbers.
 */
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation
{
    public class EarlyMarriageLegalRegulation<TArg> : GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// Valueless scope marker set on every element and on the img markup in AddItem.
        /// </summary>
        private const string ScopeId = "b-rxasmb095u";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "flex direction-column gap-16");
            __builder.AddAttribute(2, ScopeId);
            __builder.OpenElement(3, "p");
            __builder.AddAttribute(4, ScopeId);
            __builder.AddContent(5, Resource.earlyMarriagePage2Text1);
            __builder.CloseElement();
            __builder.AddMarkupContent(6, "\n\n    ");
            __builder.OpenElement(7, "ul");
            __builder.AddAttribute(8, ScopeId);
            // Starting at 9, the three calls cover 9-19, 21-31 and 33-43, with whitespace frames
            // at 20, 32 and 44 between them.
            AddItem(__builder, 9, "1.png", Resource.earlyMarriagePage2Text2);
            __builder.AddMarkupContent(20, "\n        ");
            AddItem(__builder, 21, "2.png", Resource.earlyMarriagePage2Text3);
            __builder.AddMarkupContent(32, "\n        ");
            AddItem(__builder, 33, "3.png", Resource.earlyMarriagePage2Text4);
            __builder.CloseElement();
            __builder.AddMarkupContent(44, "\n\n    ");
            __builder.OpenElement(45, "p");
            __builder.AddAttribute(46, ScopeId);
            __builder.AddContent(47, Resource.earlyMarriagePage2Text5);
            __builder.CloseElement();
            __builder.AddMarkupContent(48, "\n\n    ");
            __builder.OpenElement(49, "ul");
            __builder.AddAttribute(50, ScopeId);
            // The second list restarts its icons at 1.png. Its calls take 51-61 and 63-73, the
            // highest numbers in this tree, so anything appended later should continue from 74 to
            // keep the numbers rising in output order.
            AddItem(__builder, 51, "1.png", Resource.earlyMarriagePage2Text6);
            __builder.AddMarkupContent(62, "\n        ");
            AddItem(__builder, 63, "2.png", Resource.earlyMarriagePage2Text7);
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Opens li, div and div.text &gt; p in that order and closes all four, leaving the builder
        /// at the depth it found it, which the enclosing ul's CloseElement depends on.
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
            builder.AddContent(sequence + 10, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
