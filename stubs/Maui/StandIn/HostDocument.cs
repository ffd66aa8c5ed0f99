// Stand-in: the document that the browser gets: the host page's markup with the root components in it,
// rendered interactively on the server, without prerendering, as in the MAUI web view.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace StandIn;

internal sealed class HostDocument : ComponentBase
{
    private static readonly IComponentRenderMode RenderMode = new InteractiveServerRenderMode(prerender: false);

    [Parameter]
    public HostPageMarkup Markup { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        foreach (var part in Markup.Parts)
        {
            builder.AddMarkupContent(0, part.Markup);
            if (part.Component is { } component)
            {
                builder.OpenComponent(1, component);
                builder.AddComponentRenderMode(RenderMode);
                builder.CloseComponent();
            }
        }
    }
}
