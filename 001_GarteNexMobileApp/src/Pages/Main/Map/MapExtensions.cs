using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Main.Map;

public static class MapExtensions
{
    /// <summary>
    /// Renders the map of the main page for its view; the component's commands reach onCommand
    /// together with arg.
    /// </summary>
    public static void CreateMap<TArg>(this RenderTreeBuilder __builder, View view, TArg arg, Action<TArg, Command> onCommand)
    {
        __builder.OpenComponent<Map<TArg>>(0);
        __builder.AddComponentParameter(1, "Arg", arg);
        __builder.AddComponentParameter(2, "View", view);
        __builder.AddComponentParameter(3, "OnCommand", onCommand);
        __builder.CloseComponent();
    }
}
