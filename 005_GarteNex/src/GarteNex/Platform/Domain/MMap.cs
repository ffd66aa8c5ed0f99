/*
 * Builds an MMap from one key and value by turning a one-item sequence of the pair into an F# map.
 * Example: key "a" with value 1 gives a map holding only "a" mapped to 1.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

[CompilationMapping(SourceConstructFlags.Module)]
public static class MMap
{
    /// <summary>
    /// A map of the one entry.
    /// </summary>
    [CompilationSourceName("ofKeyValue")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static MMap<TKey, TValue> OfKeyValue<TKey, TValue>(TKey key, TValue value) =>
        new MMap<TKey, TValue>(MapModule.OfSeq(new[] { new Tuple<TKey, TValue>(key, value) }));
}
