/*
 * Immutable value carrying an option's position, key, value and selection flag.
 */
using System;

namespace GarteNex.Platform.Mvu
{
    /// <summary>
    /// Record-struct equality compares all four fields, so index and selection count.
    /// </summary>
    public readonly record struct FormChoiceIndexedOption<TKey, TValue>(
        long Index,
        TKey Key,
        TValue Value,
        bool IsSelected);
}
