/*
 * Draws one numbered step box, with its styling chosen by the caller through CssClass.
 */
using Microsoft.AspNetCore.Components;

namespace GarteNex.Mobile.App.Actions
{
    public class Step : ComponentBase
    {
        [Parameter]
        public int Index { get; set; }

        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", CssClass);
            __builder.AddAttribute(2, "b-lm086ipip9");
            __builder.AddContent(3, Index);
            __builder.CloseElement();
        }
    }
}
