/*
 * Publishes a module-level `history` value that returns the shared `History.Builder` instance held
 * by `Defaults.SharedBuilder`.
 */
namespace GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;

[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class HistoryBuilder
{
    [CompilationMapping(SourceConstructFlags.Value)]
    public static History.Builder history => global::Defaults.SharedBuilder.Instance;
}
