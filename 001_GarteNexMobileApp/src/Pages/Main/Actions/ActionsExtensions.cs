using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.App.Pages.Main.Actions;

public static class ActionsExtensions
{
    /// <summary>
    /// Renders the actions of the main page for its view; the component's commands reach onCommand
    /// together with arg.
    /// </summary>
    public static void CreateActions<TArg>(this RenderTreeBuilder __builder, View view, TArg arg, Action<TArg, Command> onCommand)
    {
        __builder.OpenComponent<Actions<TArg>>(0);
        __builder.AddComponentParameter(1, "Arg", arg);
        __builder.AddComponentParameter(2, "View", view);
        __builder.AddComponentParameter(3, "OnCommand", onCommand);
        __builder.CloseComponent();
    }
}
