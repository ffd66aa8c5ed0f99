/*
 * Renders a fixed loading indicator: a container hidden from assistive technology holding three
 * spinner items, with no parameters or state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Client.Shared.Forms;

public class Spinner : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div class=\"spinner-container\" aria-hidden=\"true\"><div class=\"spinner\"><div class=\"spinner-item\"></div>\n        <div class=\"spinner-item\"></div>\n        <div class=\"spinner-item\"></div></div></div>");
    }
}
