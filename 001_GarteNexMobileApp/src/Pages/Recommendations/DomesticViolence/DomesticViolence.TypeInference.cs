/*
 * Renders six children of the domestic violence recommendations into a RenderTreeBuilder, one
 * helper each. Each helper opens the generic child at the caller's sequence number and sets Arg,
 * View and OnCommand at three more numbers the caller gives. It then closes the child, so the
 * builder ends at the depth it had on entry. TArg is inferred from __arg0, and the callback must
 * then take that same type as its first parameter. Nothing is kept between calls.
 */
using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolence
{
    /// <summary>
    /// The Razor compiler's helpers for DomesticViolence: each opens a child component whose TArg is
    /// inferred from the argument given, and sets its Arg, View and OnCommand.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// In these six helpers Arg is numbered __seq0 and View __seq1. With seq 3 and the numbers
        /// 4, 5 and 6, for instance, the child frame sits at 3 and its three attributes at 4, 5 and
        /// 6.
        /// </summary>
        public static void CreateDomesticViolenceVariations_0<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.Command> __arg2)
        {
            // The child type is closed over TArg, so the renderer treats
            // DomesticViolenceVariations<string> and DomesticViolenceVariations<int> as different
            // component types.
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.DomesticViolenceVariations.DomesticViolenceVariations<TArg>>(seq);
            // Parameters reach the child by these names. If the child's Arg, View or OnCommand
            // property is renamed, setting parameters fails at render time.
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            // Without this close, the frames the caller adds next would land inside the child.
            __builder.CloseComponent();
        }

        /// <summary>
        /// Same steps as the variations helper, for the HotLine child with its own View and Command
        /// types. A callback typed for another child's Command does not compile here.
        /// </summary>
        public static void CreateHotLine_1<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine.HotLine<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Call sites should pass fixed sequence numbers, so that across renders the diff can tell
        /// this child apart from its siblings.
        /// </summary>
        public static void CreatePublicServices_2<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.PublicServices.PublicServices<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The Violator child gets the same three parameters in the same order. Only the View and
        /// Command types differ.
        /// </summary>
        public static void CreateViolator_3<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.Violator.Violator<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        public static void CreateWhatIsDomesticViolence_4<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence.WhatIsDomesticViolence<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The last of the six helpers. Its suffix 5 keeps its name distinct from the others and
        /// plays no part in rendering.
        /// </summary>
        public static void CreateWhatToDo_5<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatToDo.WhatToDo<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }
    }
}
