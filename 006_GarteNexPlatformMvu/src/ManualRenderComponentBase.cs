/*
 * Renders only after a flag is set. ShouldRender atomically reads and clears it, so each mark
 * allows one render.
 */
using Microsoft.AspNetCore.Components;

namespace GarteNex.Platform.Mvu;

public abstract class ManualRenderComponentBase : ComponentBase
{
    private int shouldRender = 0;

    protected sealed override bool ShouldRender() =>
        Interlocked.Exchange(ref shouldRender, 0) > 0;

    protected void MarkAsModified()
    {
        shouldRender = 1;
        StateHasChanged();
    }

    protected void MarkAsModifiedOnly() =>
        shouldRender = 1;
}
