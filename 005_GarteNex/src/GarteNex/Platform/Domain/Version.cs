using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Version
{
    /// <summary>
    /// The version of a state before any event.
    /// </summary>
    [CompilationSourceName("initial")]
    public static TVersion initial<TVersion>() where TVersion : IVersion<TVersion> => TVersion.Initial;

    /// <summary>
    /// The version that follows the given one.
    /// </summary>
    [CompilationSourceName("successor")]
    public static TVersion successor<TVersion>(TVersion version) where TVersion : IVersion<TVersion> => TVersion.Successor(version);
}
