/*
 * An empty component: BuildRenderTree adds nothing, so rendering it produces no markup. The file
 * otherwise lists component, routing, forms and JS interop namespaces.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;

namespace GarteNex.Mobile.App.Client;

#pragma warning disable 1591

public class _Imports : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
    }
}
