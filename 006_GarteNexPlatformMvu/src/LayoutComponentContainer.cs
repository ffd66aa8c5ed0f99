/*
 * Renders one child component whose concrete type the injected ITypeLookup resolves from
 * TComponent, and hands it this component's Data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Platform.Mvu;

public abstract class LayoutComponentContainer<TData, TComponent>(TData initialData) : LayoutComponentBase<TData>(initialData)
    where TComponent : LayoutComponentBase<TData>
{
    [Inject]
    internal ITypeLookup TypeLookup { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent(0, TypeLookup[typeof(TComponent)]);
        // The resolved type must accept a "Data" parameter, or Blazor throws when it renders.
        builder.AddAttribute(1, "Data", Data);
        builder.CloseComponent();
    }
}
