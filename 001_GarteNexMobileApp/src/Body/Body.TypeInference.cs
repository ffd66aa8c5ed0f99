/*
 * Opens the Main, Profile and Recommendations page components inside a render tree, one helper
 * each, and gives each its View, Arg and OnCommand. Every helper is a balanced open, three adds
 * and close, so the caller's tree stays well nested. Every frame is numbered by a sequence value
 * the caller passes in, not by a fixed number. TArg is taken from the Arg argument, which makes
 * the callback's first parameter that same type.
 */
using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GarteNex.Mobile.App.Body.Body
{
    /// <summary>
    /// The Razor compiler's helpers for Body: each opens a child component whose TArg is
    /// inferred from the argument given, and sets its Arg, View and OnCommand.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Here View takes __seq0 and Arg takes __seq1. The Recommendations subpage helpers use the
        /// reverse order, so callers must pass the numbers in the order of this signature.
        /// </summary>
        public static void CreateGarteNex_Mobile_App_Pages_Main_Main_0<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, global::GarteNex.Mobile.App.Pages.Main.View __arg0, int __seq1, TArg __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Main.Command> __arg2)
        {
            // The sequence numbers must stay the same from one render to the next. Then the diff
            // matches this child to its earlier frame and updates its parameters instead of
            // building it again.
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Main.Main<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "View", __arg0);
            __builder.AddComponentParameter(__seq1, "Arg", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        public static void CreateProfile_1<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, global::GarteNex.Mobile.App.Pages.Profile.View __arg0, int __seq1, TArg __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Profile.Command> __arg2)
        {
            // Profile<TArg> is closed over the inferred type. With TArg as int, for example,
            // __arg2 must be Action<int, Profile.Command>.
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Profile.Profile<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "View", __arg0);
            __builder.AddComponentParameter(__seq1, "Arg", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        public static void CreateRecommendations_2<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, global::GarteNex.Mobile.App.Pages.Recommendations.View __arg0, int __seq1, TArg __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.Recommendations<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "View", __arg0);
            __builder.AddComponentParameter(__seq1, "Arg", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }
    }
}
