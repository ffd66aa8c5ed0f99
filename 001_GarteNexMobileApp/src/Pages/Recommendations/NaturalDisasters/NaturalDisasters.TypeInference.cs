/*
 * Renders the nine natural disaster subpages, from Chemical to Wind, into a RenderTreeBuilder,
 * each through its own static helper. A helper opens the generic child at seq, adds Arg at __seq0,
 * View at __seq1 and OnCommand at __seq2, then closes the child. Because the helpers open and
 * close in pairs, several can run one after another and the frames come out as siblings. TArg is
 * inferred from __arg0, so a caller never writes it out, and the callback must accept that type as
 * its first argument.
 */
using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalDisasters
{
    /// <summary>
    /// The Razor compiler's helpers for NaturalDisasters: each opens a child component whose TArg is
    /// inferred from the argument given, and sets its Arg, View and OnCommand.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// For a parent of type P passed as __arg0, TArg is P, the child is Chemical&lt;P&gt;, and
        /// __arg2 must be Action&lt;P, Chemical.Command&gt;. A callback for a different argument
        /// type does not compile.
        /// </summary>
        public static void CreateChemical_0<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Command> __arg2)
        {
            // The caller's seq numbers the component frame. If that number changes between
            // renders, the diff can treat the child as new and create it again.
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Chemical.Chemical<TArg>>(seq);
            // Arg is set first and numbered __seq0 in each helper of this file. With numbers 10,
            // 11, 12 and 13, for instance, the child is at 10 and Arg, View and OnCommand are at
            // 11, 12 and 13.
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            // Parameters are bound by these names. A name with no matching parameter on the child
            // fails when parameters are set, not at compile time.
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            // Ends the child's frame range. Leaving it out would make the caller's next frames
            // part of this child.
            __builder.CloseComponent();
        }

        /// <summary>
        /// Same sequence as Chemical, for Mudflow, with Mudflow's own View and Command types.
        /// </summary>
        public static void CreateMudflow_1<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow.Mudflow<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The Earthquake child is opened and filled exactly as the others. Only the type arguments
        /// of the View and Command change.
        /// </summary>
        public static void CreateEarthquake_2<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.Earthquake<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        public static void CreateFire_3<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire.Fire<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The Floods helper. Its numeric suffix is part of the name only and has no effect on the
        /// render tree.
        /// </summary>
        public static void CreateFloods_4<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.Floods<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        public static void CreateLandslide_5<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Landslide.Landslide<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Opens NaturalGas&lt;TArg&gt;, which places its resource markup in a page-container div.
        /// </summary>
        public static void CreateNaturalGas_6<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.NaturalGas.NaturalGas<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Opens Thunderstorm&lt;TArg&gt;, which renders its resource markup in the same kind of
        /// page-container div.
        /// </summary>
        public static void CreateThunderstorm_7<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm.Thunderstorm<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Opens Wind&lt;TArg&gt;, which also renders resource markup in a page-container div. This
        /// is the last of the nine helpers.
        /// </summary>
        public static void CreateWind_8<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind.Wind<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }
    }
}
