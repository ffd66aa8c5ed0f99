using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Monoid
{
    /// <summary>
    /// The empty value of a monoid, the one that appending on either side leaves a value as is.
    /// </summary>
    [CompilationSourceName("empty")]
    public static TMonoid Empty<TMonoid>() where TMonoid : IMonoid<TMonoid> => TMonoid.Empty;
}
