using System.Diagnostics;

namespace Defaults
{
    /// <summary>
    /// Holds the one option builder that every use of OptionBuilder.option returns.
    /// </summary>
    internal static class OptionBuilderProvider
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.OptionBuilders.Builder DefaultBuilder = new global::GarteNex.Platform.Domain.OptionBuilders.Builder();
    }
}
