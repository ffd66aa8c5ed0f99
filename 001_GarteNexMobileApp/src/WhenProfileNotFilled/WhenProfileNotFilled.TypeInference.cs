using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GarteNex.Mobile.App.WhenProfileNotFilled.WhenProfileNotFilled
{
    /// <summary>
    /// The Razor compiler's helpers for WhenProfileNotFilled: each opens a child component whose TArg is
    /// inferred from the argument given, and sets its Arg, View and OnCommand.
    /// </summary>
    internal static class TypeInference
    {
        public static void CreateProfile_0<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Profile.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Profile.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Profile.Profile<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }
    }
}
