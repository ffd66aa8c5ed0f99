/*
 * Shares builder instances with F# code. BuilderHolder creates a Builder in its static
 * initializer, and the AutoOpen module publishes option, which reads DefaultBuilder from
 * Defaults.OptionBuilderProvider.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Defaults
{
    internal static class BuilderHolder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.Builders.Builder DefaultBuilder = new global::GarteNex.Platform.Domain.Builders.Builder();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Slot = 0;
    }
}


namespace GarteNex.Platform.Domain
{
    [global::Microsoft.FSharp.Core.AutoOpen]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class OptionBuilder
    {
        /// <summary>
        /// The Value mapping makes F# treat option as a module-level value, so code can write
        /// option { ... } without qualifying it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static OptionBuilders.Builder option => global::Defaults.OptionBuilderProvider.DefaultBuilder;
    }
}
