using System.Diagnostics;

namespace Defaults
{
    /// <summary>
    /// Holds the one commandExecution builder that every use of
    /// CommandExecutionBuilder.commandExecution returns.
    /// </summary>
    internal static class CommandExecutionStartup
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.CommandExecution.Builder Builder = new global::GarteNex.Platform.Domain.CommandExecution.Builder();
    }
}
