/*
 * Adapts the F# Identified operations for C# callers, and turns streams of dictionary or set
 * snapshots into streams of per-key changes. IdentifiedModule exposes the key and value accessors
 * as delegates. IdentifiedExtensions wraps C# lambdas in FSharpFunc so that map, extract, extend
 * and duplicate read as LINQ-style calls. ObservableExtensions compares each snapshot with the one
 * before it. The only state is inside Scan, which keeps the latest snapshot as the next
 * "previous". The first snapshot is compared with the given empty collection, so every entry in it
 * comes out as an addition.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Reactive;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using System.Collections.Concurrent;
using System;
using System.Reactive.Subjects;
using Microsoft.FSharp.Core;
using MessagePack;
using MessagePack.Formatters;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Net.Http.Json;
using System.Dynamic;

namespace GarteNex.Platform.Domain;

public static class IdentifiedModule<TKey, TValue>
{
    /// <summary>
    /// Delegates over Identified.KeyOf and ValueOf, so C# code can pass them to LINQ or Rx
    /// operators without naming the type arguments at each call.
    /// </summary>
    public static readonly Func<Identified<TKey, TValue>, TKey> KeyOf = Identified.KeyOf<TKey, TValue>;
    public static readonly Func<Identified<TKey, TValue>, TValue> ValueOf = Identified.ValueOf<TKey, TValue>;
}

public static class IdentifiedExtensions
{
    /// <summary>
    /// Named Select so C# query syntax (from x in ma select ...) binds to it; the lambda is wrapped
    /// in FSharpFunc because Identified.Map takes an F# function.
    /// </summary>
    public static Identified<TKey, TB> Select<TKey, TA, TB>(this Identified<TKey, TA> ma, Func<TA, TB> fab) =>
      Identified.Map<TA, TB, TKey>(FSharpFunc<TA, TB>.FromConverter(a => fab(a)), ma);
    public static Identified<TKey, TB> Select<TKey, TA, TB>(this Identified<TKey, TA> ma, TB b) =>
      Identified.MapTo(b, ma);
    public static TA GetValue<TKey, TA>(this Identified<TKey, TA> ma) =>
      Identified.Extract(ma);
    /// <summary>
    /// The fmab lambda receives the whole Identified, key included, not just the value.
    /// </summary>
    public static Identified<TKey, TB> ManySelect<TKey, TA, TB>(this Identified<TKey, TA> ma, Func<Identified<TKey, TA>, TB> fmab) =>
      Identified.Extend(FSharpFunc<Identified<TKey, TA>, TB>.FromConverter(a => fmab(a)), ma);
    public static Identified<TKey, Identified<TKey, TA>> ManySelect<TKey, TA>(this Identified<TKey, TA> ma) =>
      Identified.Duplicate(ma);
}

public static class ObservableExtensions
{
    /// <summary>
    /// Both overloads only supply the matching empty collection as the seed for the generic diff
    /// below.
    /// </summary>
    public static IObservable<Identified<TKey, FSharpValueOption<TValue>>> Differences<TKey, TValue>(this IObservable<ImmutableDictionary<TKey, TValue>> source) =>
      source.Differences<TKey, TValue, ImmutableDictionary<TKey, TValue>>(ImmutableDictionary<TKey, TValue>.Empty);
    public static IObservable<Identified<TKey, FSharpValueOption<TValue>>> Differences<TKey, TValue>(this IObservable<FSharpMap<TKey, TValue>> source) =>
      source.Differences<TKey, TValue, FSharpMap<TKey, TValue>>(MapModule.Empty<TKey, TValue>());
    /// <summary>
    /// Scan carries the latest snapshot as Item1 and its diff as Item2. Concat then emits the diffs
    /// in snapshot order, so one snapshot's changes are never interleaved with the next one's. Each
    /// diff is a lazy iterator that runs only when Concat subscribes to it.
    /// </summary>
    public static IObservable<Identified<TKey, FSharpValueOption<TValue>>> Differences<TKey, TValue, TDictionary>(this IObservable<TDictionary> source, TDictionary empty)
      where TDictionary : IDictionary<TKey, TValue> =>
      source
        .Scan((empty, Enumerable.Empty<Identified<TKey, FSharpValueOption<TValue>>>()),
          (accumulate, element) => (element, Differences<TKey, TValue, TDictionary>(accumulate.Item1, element)))
        .Select(tuple => tuple.Item2.ToObservable())
        .Concat();

    /// <summary>
    /// Emits removed keys first as ValueNone, then new or changed keys as ValueSome. Keys whose
    /// values are equal under EqualityComparer&lt;TValue&gt;.Default produce nothing. Example:
    /// previous {a:1, b:2} and current {b:3, c:4} yield (a, none), (b, some 3), (c, some 4).
    /// </summary>
    private static IEnumerable<Identified<TKey, FSharpValueOption<TValue>>> Differences<TKey, TValue, TDictionary>(TDictionary previous, TDictionary current)
      where TDictionary : IDictionary<TKey, TValue>
    {
      foreach (var p in previous)
      {
        if (!current.ContainsKey(p.Key))
        {
          yield return Identified.OfValues(p.Key, FSharpValueOption<TValue>.ValueNone);
        }
      }
      foreach (var c in current)
      {
        // A key counts as unchanged only when it existed before and its value is equal; a missing
        // key and a different value both emit.
        if (!(previous.TryGetValue(c.Key, out var value) && EqualityComparer<TValue>.Default.Equals(c.Value, value)))
        {
          yield return Identified.OfValues(c.Key, FSharpValueOption<TValue>.NewValueSome(c.Value));
        }
      }
    }

    public static IObservable<Identified<TElement, bool>> Differences<TElement>(this IObservable<FSharpSet<TElement>> source) =>
      source.Differences(SetModule.Empty<TElement>(), (FSharpSet<TElement> set, TElement element) => set.Contains(element));
    public static IObservable<Identified<TElement, bool>> Differences<TElement>(this IObservable<ImmutableHashSet<TElement>> source) =>
      source.Differences(ImmutableHashSet<TElement>.Empty, (ImmutableHashSet<TElement> set, TElement element) => set.Contains(element));
    /// <summary>
    /// Uses the same Scan and Concat pipeline as the dictionary version. The contains delegate
    /// passes through the accumulator as Item1 unchanged, and all membership tests go through it
    /// rather than ICollection.Contains.
    /// </summary>
    public static IObservable<Identified<TElement, bool>> Differences<TElement, TSet>(this IObservable<TSet> source, TSet empty, Func<TSet, TElement, bool> contains)
      where TSet : ICollection<TElement> =>
      source
        .Scan((contains, empty, Enumerable.Empty<Identified<TElement, bool>>()),
          (accumulate, element) => (accumulate.Item1, element, Differences(accumulate.Item1, accumulate.Item2, element)))
        .Select(tuple => tuple.Item3.ToObservable())
        .Concat();

    /// <summary>
    /// Yields false for elements that left and true for elements that joined; elements present in
    /// both sets produce nothing. Example: previous {1, 2} and current {2, 3} yield (1, false),
    /// then (3, true).
    /// </summary>
    private static IEnumerable<Identified<TElement, bool>> Differences<TElement, TSet>(Func<TSet, TElement, bool> contains, TSet previous, TSet current)
      where TSet : ICollection<TElement>
    {
      foreach (var p in previous)
      {
        if (!contains(current, p))
        {
          yield return Identified.OfValues(p, false);
        }
      }
      foreach (var c in current)
      {
        if (!contains(previous, c))
        {
          yield return Identified.OfValues(c, true);
        }
      }
    }
}
