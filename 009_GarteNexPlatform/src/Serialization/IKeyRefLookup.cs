namespace GarteNex.Platform.Serialization;

/// <summary>
/// A value found by a key passed by reference, so large keys are not copied.
/// </summary>
public interface IKeyRefLookup<TKey, TValue>
{
    TValue this[in TKey key] { get; }
}
