/*
 * Renders a fixed two-item list of resource texts, each with a numbered icon, without reading the
 * View or sending any Command. AddItem emits each entry and takes eleven sequence numbers, so the
 * calls start at 2 and 14, with the whitespace frame at 13 between them.
 */
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;

namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment
{
    public class EarlyMarriageOffenderPunishment<TArg> : GarteNex.Platform.Mvu.PureComponentBase<TArg, View, Command>
    {
        /// <summary>
        /// Valueless scope marker put on each element and on the img markup.
        /// </summary>
        private const string ScopeId = "b-20a068evw6";

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, ScopeId);
            AddItem(__builder, 2, "1.png", Resource.earlyMarriagePage4Text1);
            __builder.AddMarkupContent(13, "\n    ");
            AddItem(__builder, 14, "2.png", Resource.earlyMarriagePage4Text2);
            __builder.CloseElement();
        }

        /// <summary>
        /// Nests li &gt; div &gt; (icon img, div.text &gt; p) and closes all four elements, so the
        /// ul's CloseElement in BuildRenderTree closes the list itself. The icon name is appended
        /// to the shared icons folder.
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
