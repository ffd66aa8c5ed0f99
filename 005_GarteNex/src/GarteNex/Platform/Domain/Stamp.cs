using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

/// <summary>
/// The functions over Stamp: the time always travels with the value unchanged.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Stamp
{
    [CompilationSourceName("ofValues")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Stamp<TItem> OfValues<TItem>(DateTimeOffset time, TItem item) => new Stamp<TItem>(time, item);

    [CompilationSourceName("timeOf")]
    public static DateTimeOffset TimeOf<TA>(Stamp<TA> ma) => ma.time;

    [CompilationSourceName("itemOf")]
    public static TA ItemOf<TA>(Stamp<TA> ma) => ma.item;

    [CompilationSourceName("map")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Stamp<TB> Map<TA, TB>(FSharpFunc<TA, TB> fab, Stamp<TA> ma) =>
        new Stamp<TB>(ma.time, fab.Invoke(ma.item));

    [CompilationSourceName("mapTo")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Stamp<TB> MapTo<TB, TA>(TB b, Stamp<TA> ma) =>
        new Stamp<TB>(ma.time, b);

    [CompilationSourceName("extract")]
    public static TA Extract<TA>(Stamp<TA> ma) => ma.item;

    /// <summary>
    /// The function sees the whole Stamp, time included; its result is kept under the
    /// same time.
    /// </summary>
    [CompilationSourceName("extend")]
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static Stamp<TB> Extend<TA, TB>(FSharpFunc<Stamp<TA>, TB> fmab, Stamp<TA> ma) =>
        new Stamp<TB>(ma.time, fmab.Invoke(ma));

    [CompilationSourceName("duplicate")]
    public static Stamp<Stamp<TA>> Duplicate<TA>(Stamp<TA> ma) =>
        new Stamp<Stamp<TA>>(ma.time, ma);
}
