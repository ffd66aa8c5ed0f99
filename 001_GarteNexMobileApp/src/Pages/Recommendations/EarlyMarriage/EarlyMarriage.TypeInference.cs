/*
 * Renders four children of the early marriage recommendations into a RenderTreeBuilder through
 * static helpers that share one pattern. Each helper opens the child component at seq, adds Arg,
 * View and OnCommand at the next three caller-given numbers, and closes it, leaving the tree
 * balanced. TArg comes from __arg0, so the caller's value type also fixes the first parameter of
 * the command callback.
 */
using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriage
{
    /// <summary>
    /// The Razor compiler's helpers for EarlyMarriage: each opens a child component whose TArg is
    /// inferred from the argument given, and sets its Arg, View and OnCommand.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// With the parent passing itself as __arg0, say of type P, TArg becomes P and __arg2 must
        /// be Action&lt;P, WhatIsEarlyMarriage.Command&gt;.
        /// </summary>
        public static void CreateWhatIsEarlyMarriage_0<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.Command> __arg2)
        {
            // Opening the component with its type argument filled in lets the renderer create
            // WhatIsEarlyMarriage<P> without the caller naming P.
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatIsEarlyMarriage.WhatIsEarlyMarriage<TArg>>(seq);
            // The name strings must match the child's parameter properties, because parameters are
            // matched by name when they are set.
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            // Closes the component frame opened above. Every helper keeps this pairing, or later
            // siblings would nest inside this child.
            __builder.CloseComponent();
        }

        public static void CreateEarlyMarriageLegalRegulation_1<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageLegalRegulation.EarlyMarriageLegalRegulation<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Works like the helpers above. Here the callback receives
        /// WhatToDoEarlyMarriageRisk.Command values together with the TArg value.
        /// </summary>
        public static void CreateWhatToDoEarlyMarriageRisk_2<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.WhatToDoEarlyMarriageRisk.WhatToDoEarlyMarriageRisk<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The numbers passed in must differ from the other frames at the same call site, or the
        /// diff can match this child to the wrong frame.
        /// </summary>
        public static void CreateEarlyMarriageOffenderPunishment_3<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage.EarlyMarriageOffenderPunishment.EarlyMarriageOffenderPunishment<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }
    }
}
