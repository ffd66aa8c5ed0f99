/*
 * Provides free functions over Identified values: building one from a key and a value, reading
 * either part, and transforming the value while the key is copied unchanged into every result. Map
 * and Extend differ in what the function sees. Map passes only the value, while Extend passes the
 * whole pair, so the new value can depend on the key.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The functions over Identified: the key always travels with the value unchanged.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Identified
{
    [CompilationSourceName("ofValues")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Identified<TKey, TValue> OfValues<TKey, TValue>(TKey key, TValue value) => new Identified<TKey, TValue>(key, value);

    [CompilationSourceName("keyOf")]
    public static TKey KeyOf<TKey, TA>(Identified<TKey, TA> ma) => ma.key;

    [CompilationSourceName("valueOf")]
    public static TA ValueOf<TKey, TA>(Identified<TKey, TA> ma) => ma.value;

    /// <summary>
    /// Example: mapping x =&gt; x * 2 over key "k" with value 3 gives key "k" with value 6.
    /// </summary>
    [CompilationSourceName("map")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Identified<TKey, TB> Map<TA, TB, TKey>(FSharpFunc<TA, TB> fab, Identified<TKey, TA> ma) =>
        new Identified<TKey, TB>(ma.key, fab.Invoke(ma.value));

    /// <summary>
    /// The old value is dropped without being read; only the key is carried over.
    /// </summary>
    [CompilationSourceName("mapTo")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Identified<TKey, TB> MapTo<TB, TKey, TA>(TB b, Identified<TKey, TA> ma) =>
        new Identified<TKey, TB>(ma.key, b);

    /// <summary>
    /// Gives the same result as ValueOf, since both read the value field directly.
    /// </summary>
    [CompilationSourceName("extract")]
    public static TA Extract<TKey, TA>(Identified<TKey, TA> ma) => ma.value;

    /// <summary>
    /// The function sees the whole Identified, key included; its result is kept under the
    /// same key.
    /// </summary>
    [CompilationSourceName("extend")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Identified<TKey, TB> Extend<TKey, TA, TB>(FSharpFunc<Identified<TKey, TA>, TB> fmab, Identified<TKey, TA> ma) =>
        new Identified<TKey, TB>(ma.key, fmab.Invoke(ma));

    /// <summary>
    /// Example: key "k" with value 3 becomes key "k" holding the original pair. Extract of that
    /// result returns the input unchanged.
    /// </summary>
    [CompilationSourceName("duplicate")]
    public static Identified<TKey, Identified<TKey, TA>> Duplicate<TKey, TA>(Identified<TKey, TA> ma) =>
        new Identified<TKey, Identified<TKey, TA>>(ma.key, ma);
}
