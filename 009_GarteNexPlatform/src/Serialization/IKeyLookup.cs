namespace GarteNex.Platform.Serialization;

/// <summary>
/// A value found by key.
/// </summary>
public interface IKeyLookup<TKey, TValue>
{
    TValue this[TKey key] { get; }
}
