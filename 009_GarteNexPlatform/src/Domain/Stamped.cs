/*
 * Gives C# callers of the F# Stamp type delegate accessors for its time and item. It also adds
 * LINQ-style Select and ManySelect, which wrap lambdas in FSharpFunc and forward them to
 * Stamp.Map, MapTo, Extract, Extend and Duplicate.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

public static class StampModule<TItem>
{
    public static readonly Func<Stamp<TItem>, DateTimeOffset> TimeOf = Stamp.TimeOf<TItem>;
    public static readonly Func<Stamp<TItem>, TItem> ItemOf = Stamp.ItemOf<TItem>;
}

public static class StampExtensions
{
    public static Stamp<TB> Select<TA, TB>(this Stamp<TA> ma, Func<TA, TB> fab) =>
      Stamp.Map<TA, TB>(FSharpFunc<TA, TB>.FromConverter(a => fab(a)), ma);
    public static Stamp<TB> Select<TA, TB>(this Stamp<TA> ma, TB b) =>
      Stamp.MapTo(b, ma);
    public static TA GetValue<TA>(this Stamp<TA> ma) =>
      Stamp.Extract(ma);
    /// <summary>
    /// The lambda receives the whole Stamp, so it can read the time as well as the item.
    /// </summary>
    public static Stamp<TB> ManySelect<TA, TB>(this Stamp<TA> ma, Func<Stamp<TA>, TB> fmab) =>
      Stamp.Extend(FSharpFunc<Stamp<TA>, TB>.FromConverter(a => fmab(a)), ma);
    public static Stamp<Stamp<TA>> ManySelect<TA>(this Stamp<TA> ma) =>
      Stamp.Duplicate(ma);
}
