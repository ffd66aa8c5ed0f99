/*
 * Reads and reshapes the item of a Versioned while copying its version field unchanged into every
 * result it builds. Map and MapTo replace the item with a function's result or a fixed value.
 * Extend passes the whole pair to the function. Duplicate nests the pair under its own version, so
 * Extract of Duplicate(ma) gives back ma.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The functions over Versioned: the version always travels with the value unchanged.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Versioned
{
    [CompilationSourceName("versionOf")]
    public static TVersion VersionOf<TVersion, TA>(Versioned<TVersion, TA> ma) => ma.version;

    [CompilationSourceName("itemOf")]
    public static TA ItemOf<TVersion, TA>(Versioned<TVersion, TA> ma) => ma.item;

    /// <summary>
    /// fab runs once on the item and never sees the version; anything it throws passes straight
    /// through to the caller.
    /// </summary>
    [CompilationSourceName("map")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Versioned<TVersion, TB> Map<TA, TB, TVersion>(FSharpFunc<TA, TB> fab, Versioned<TVersion, TA> ma) =>
        new Versioned<TVersion, TB>(ma.version, fab.Invoke(ma.item));

    /// <summary>
    /// The old item is never read, so this gives the same result as Map with a function that
    /// ignores its argument and returns b.
    /// </summary>
    [CompilationSourceName("mapTo")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Versioned<TVersion, TB> MapTo<TB, TVersion, TA>(TB b, Versioned<TVersion, TA> ma) =>
        new Versioned<TVersion, TB>(ma.version, b);

    [CompilationSourceName("extract")]
    public static TA Extract<TVersion, TA>(Versioned<TVersion, TA> ma) => ma.item;

    /// <summary>
    /// The function sees the whole Versioned, version included; its result is kept under the
    /// same version.
    /// </summary>
    [CompilationSourceName("extend")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Versioned<TVersion, TB> Extend<TVersion, TA, TB>(FSharpFunc<Versioned<TVersion, TA>, TB> fmab, Versioned<TVersion, TA> ma) =>
        new Versioned<TVersion, TB>(ma.version, fmab.Invoke(ma));

    [CompilationSourceName("duplicate")]
    public static Versioned<TVersion, Versioned<TVersion, TA>> Duplicate<TVersion, TA>(Versioned<TVersion, TA> ma) =>
        new Versioned<TVersion, Versioned<TVersion, TA>>(ma.version, ma);
}
