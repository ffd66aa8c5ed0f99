/*
 * Lays out the main page as a vertical flex column with the map on top and the actions below, each
 * in a flex-1 region. Each child gets its own slice of View. Its commands are wrapped into this
 * page's Command before sending, so child messages flow up through Main.
 */
using GarteNex.Mobile.App.Pages.Main.Actions;
using GarteNex.Mobile.App.Pages.Main.Map;
using GarteNex.Platform.Mvu;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Main;

public class Main<TArg> : PureComponentBase<TArg, View, Command> {
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "main flex direction-column");

        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "flex-1");
        // A Map command c becomes Command.NewMap(c) and is sent from this component.
        __builder.CreateMap(View.Map, this, (Main<TArg> a, Pages.Main.Map.Command c) => a.Send(Command.NewMap(c)));
        __builder.CloseElement();

        __builder.AddMarkupContent(10, "\n    ");

        __builder.OpenElement(11, "div");
        __builder.AddAttribute(12, "class", "flex-1");
        __builder.CreateActions(View.Actions, this, (Main<TArg> a, Pages.Main.Actions.Command c) => a.Send(Command.NewActions(c)));
        __builder.CloseElement();

        __builder.CloseElement();
    }
}
