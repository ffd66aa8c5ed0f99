using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The parser computation expression: one shared Parser.Builder, which holds no state.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ParserBuilder
{
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Parser.Builder parser => global::Defaults.CharCombinators.ParserBuilder;
}
