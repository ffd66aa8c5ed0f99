/*
 * Renders the four components of the unauthenticated part of the app into a RenderTreeBuilder, one
 * static helper each. Each helper opens its generic child at the caller's seq, adds Arg, View and
 * OnCommand at three more caller-given numbers, and closes the child. The tree stays balanced
 * however many helpers run in a row. TArg is fixed by __arg0, and the command callback must take
 * the same type.
 */
using System;
using Microsoft.AspNetCore.Components.Rendering;

namespace __Blazor.GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated
{
    /// <summary>
    /// The Razor compiler's helpers for WhenNotAuthenticated: each opens a child component whose TArg is
    /// inferred from the argument given, and sets its Arg, View and OnCommand.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Arg is numbered __seq0 and View __seq1 here, so callers must pass the numbers in that
        /// order. A caller with seq 1 and numbers 2, 3 and 4 gets the child at 1 and its parameters
        /// at 2, 3 and 4.
        /// </summary>
        public static void CreateAgreement_0<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command> __arg2)
        {
            // The Agreement component is closed over the inferred TArg, so its commands reach
            // __arg2 with a value of that same type.
            __builder.OpenComponent<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Agreement<TArg>>(seq);
            // Parameters are matched to the child's properties by these name strings. A mismatch
            // fails when the parameters are set.
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Same open, add and close steps for PhoneNumberEntry, with its own View and Command
        /// types.
        /// </summary>
        public static void CreatePhoneNumberEntry_1<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.PhoneNumberEntry<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// Sequence numbers from the call site should stay fixed across renders so the diff keeps
        /// this child instead of recreating it.
        /// </summary>
        public static void CreateVerificationCodeEntry_2<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.VerificationCodeEntry<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }

        /// <summary>
        /// The Closed child is opened like the other three, and CloseComponent ends its frame
        /// before the helper returns.
        /// </summary>
        public static void CreateClosed_3<TArg>(RenderTreeBuilder __builder, int seq, int __seq0, TArg __arg0, int __seq1, global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View __arg1, int __seq2, Action<TArg, global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command> __arg2)
        {
            __builder.OpenComponent<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Closed<TArg>>(seq);
            __builder.AddComponentParameter(__seq0, "Arg", __arg0);
            __builder.AddComponentParameter(__seq1, "View", __arg1);
            __builder.AddComponentParameter(__seq2, "OnCommand", __arg2);
            __builder.CloseComponent();
        }
    }
}
