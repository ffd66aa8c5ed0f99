using System;

namespace GarteNex.Platform.Mvu;

public interface IUpdates<in TKey, out TItem>
{
    /// <summary>
    /// The items of one key as they change; a new subscription starts the feed again.
    /// </summary>
    IObservable<TItem> this[TKey key] { get; }
}
