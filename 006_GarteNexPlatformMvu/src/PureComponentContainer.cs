/*
 * Renders one child component of the type TypeLookup returns for TComponent. It passes the
 * container's argument, view, command callback and culture under the base class's parameter names,
 * so the child's SetParametersAsync handles them as its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Platform.Mvu;

public abstract class PureComponentContainer<TArg, TView, TCommand, TComponent>
    : PureComponentBase<TArg, TView, TCommand>
    where TComponent : PureComponentBase<TArg, TView, TCommand>
{
    [Inject]
    internal ITypeLookup TypeLookup { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent(0, TypeLookup[typeof(TComponent)]);
        builder.AddAttribute(1, nameof(Arg), Arg);
        builder.AddAttribute(2, nameof(View), View);
        builder.AddAttribute(3, nameof(OnCommand), OnCommand);
        builder.AddAttribute(4, nameof(CultureInfo), CultureInfo);
        builder.CloseComponent();
    }
}
