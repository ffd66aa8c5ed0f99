/*
 * Tests a ViewError value for one of its five cases and, on a match, hands out that case's payload
 * through an out parameter, in the usual try-get shape.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

public static class ViewErrorExtensions
{
    /// <summary>
    /// The pattern matches only the Absent case and binds its Item; the tuple expression first
    /// assigns the out parameter and then yields its bool Item2, so a match returns true with the
    /// payload, while any other case, or a null viewError, returns false with result set to
    /// default.
    /// </summary>
    public static bool IsAbsent<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>(this ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> viewError, out TAbsent result) where TAbsent : notnull where TFailed : notnull where TForbidden : notnull where TNotFound : notnull where TNotSupported : notnull => viewError is ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>.Absent { Item: var item } ? (result = item, true).Item2 : (result = default!, false).Item2;

    /// <summary>
    /// Same pattern for the Failed case: true with its Item, otherwise false and default.
    /// </summary>
    public static bool IsFailed<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>(this ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> viewError, out TFailed result) where TAbsent : notnull where TFailed : notnull where TForbidden : notnull where TNotFound : notnull where TNotSupported : notnull => viewError is ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>.Failed { Item: var item } ? (result = item, true).Item2 : (result = default!, false).Item2;

    /// <summary>
    /// Same pattern for the Forbidden case.
    /// </summary>
    public static bool IsForbidden<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>(this ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> viewError, out TForbidden result) where TAbsent : notnull where TFailed : notnull where TForbidden : notnull where TNotFound : notnull where TNotSupported : notnull => viewError is ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>.Forbidden { Item: var item } ? (result = item, true).Item2 : (result = default!, false).Item2;

    /// <summary>
    /// Same pattern for the NotFound case.
    /// </summary>
    public static bool IsNotFound<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>(this ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> viewError, out TNotFound result) where TAbsent : notnull where TFailed : notnull where TForbidden : notnull where TNotFound : notnull where TNotSupported : notnull => viewError is ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>.NotFound { Item: var item } ? (result = item, true).Item2 : (result = default!, false).Item2;

    /// <summary>
    /// Same pattern for the NotSupported case.
    /// </summary>
    public static bool IsNotSupported<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>(this ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> viewError, out TNotSupported result) where TAbsent : notnull where TFailed : notnull where TForbidden : notnull where TNotFound : notnull where TNotSupported : notnull => viewError is ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>.NotSupported { Item: var item } ? (result = item, true).Item2 : (result = default!, false).Item2;
}
