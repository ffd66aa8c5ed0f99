/*
 * Applies the same adapter pattern to the F# Versioned type. VersionOf and ItemOf are reusable
 * delegates, and the Select and ManySelect wrappers convert C# Func values to FSharpFunc before
 * calling Versioned.Map, MapTo, Extract, Extend and Duplicate.
 */
using System;
using System.Collections.Immutable;
using System.Reactive;
using System.Reactive.Linq;
using Microsoft.FSharp.Collections;
using System.Collections.Concurrent;
using System.Reactive.Subjects;
using Microsoft.FSharp.Core;
using MessagePack;
using System.Net.Http.Json;
using System.Dynamic;

namespace GarteNex.Platform.Domain;

public static class VersionedModule<TVersion, TItem>
{
  /// <summary>
  /// Static readonly delegates are created once for each closed TVersion/TItem pair, so repeated
  /// use allocates no new delegate.
  /// </summary>
  public static readonly Func<Versioned<TVersion, TItem>, TVersion> VersionOf = Versioned.VersionOf<TVersion, TItem>;
  public static readonly Func<Versioned<TVersion, TItem>, TItem> ItemOf = Versioned.ItemOf<TVersion, TItem>;
}

public static class VersionedExtensions
{
  /// <summary>
  /// Supports query syntax over Versioned; the version type parameter passes straight through to
  /// Versioned.Map.
  /// </summary>
  public static Versioned<TVersion, TB> Select<TVersion, TA, TB>(this Versioned<TVersion, TA> ma, Func<TA, TB> fab) =>
    Versioned.Map<TA, TB, TVersion>(FSharpFunc<TA, TB>.FromConverter(a => fab(a)), ma);
  /// <summary>
  /// This overload replaces the item with the fixed value b, via Versioned.MapTo, instead of
  /// computing it.
  /// </summary>
  public static Versioned<TVersion, TB> Select<TVersion, TA, TB>(this Versioned<TVersion, TA> ma, TB b) =>
    Versioned.MapTo(b, ma);
  public static TA GetValue<TVersion, TA>(this Versioned<TVersion, TA> ma) =>
    Versioned.Extract(ma);
  public static Versioned<TVersion, TB> ManySelect<TVersion, TA, TB>(this Versioned<TVersion, TA> ma, Func<Versioned<TVersion, TA>, TB> fmab) =>
    Versioned.Extend(FSharpFunc<Versioned<TVersion, TA>, TB>.FromConverter(a => fmab(a)), ma);
  public static Versioned<TVersion, Versioned<TVersion, TA>> ManySelect<TVersion, TA>(this Versioned<TVersion, TA> ma) =>
    Versioned.Duplicate(ma);
}
