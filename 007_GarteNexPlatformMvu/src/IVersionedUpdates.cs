/*
 * Watches a key's versioned item updates, starting from an already available version.
 */
using System;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public interface IVersionedUpdates<in TKey, TVersion, TItem>
{
    IObservable<Versioned<TVersion, TItem>> ObserveByKey(TKey key, Versioned<TVersion, TItem> available);
}
