/*
 * Holds one process-wide History.Builder, built once by the static constructor before first use,
 * and a static counter, both hidden from debugger views.
 */
namespace Defaults;

internal static class SharedBuilder
{
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::GarteNex.Platform.Domain.History.Builder Instance;

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static int Counter;

  static SharedBuilder()
  {
    Instance = new global::GarteNex.Platform.Domain.History.Builder();
  }
}
