/*
 * Exposes the startup MState builder through a static mstate property.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[AutoOpen]
public static class MStateBuilder {
  public static MState.Builder mstate
  {
    get
    {
      // Fetched on every access; nothing is cached here.
      return global::Defaults.MStateStartup.builder;
    }
  }
}
