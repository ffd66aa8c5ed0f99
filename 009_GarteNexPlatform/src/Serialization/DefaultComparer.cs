/*
 * Static shortcuts to EqualityComparer<T>.Default and Comparer<T>.Default, offered both as generic
 * methods and as a generic class. Each is marked for aggressive inlining, so a call costs about
 * the same as using the default comparers directly.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace GarteNex.Platform.Serialization;

public static class DefaultComparer
{
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static new bool Equals<T>(T x, T y) =>
    EqualityComparer<T>.Default.Equals(x, y);
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static int GetHashCode<T>([DisallowNull] T obj) =>
    EqualityComparer<T>.Default.GetHashCode(obj);
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static int Compare<T>(T x, T y) =>
    Comparer<T>.Default.Compare(x, y);
}

public static class DefaultComparer<T>
{
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static new bool Equals(T x, T y) =>
    EqualityComparer<T>.Default.Equals(x, y);
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static int GetHashCode([DisallowNull] T obj) =>
    EqualityComparer<T>.Default.GetHashCode(obj);
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static int Compare(T x, T y) =>
    Comparer<T>.Default.Compare(x, y);
}
