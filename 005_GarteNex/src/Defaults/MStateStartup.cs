using System.Diagnostics;

namespace Defaults
{
    /// <summary>
    /// Holds the one mstate builder that every use of MStateBuilder.mstate returns.
    /// </summary>
    internal static class MStateStartup
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.MState.Builder builder = new global::GarteNex.Platform.Domain.MState.Builder();
    }
}
