using System;

namespace GarteNex.Platform.Serialization;

/// <summary>
/// A hash that name-based GUIDs can be made with: the version bits it sets (already shifted into
/// the high nibble), the size of its hash and the hash itself.
/// </summary>
public interface INameBasedGuidVersion<TSelf> where TSelf : INameBasedGuidVersion<TSelf>
{
    static abstract int Version { get; }
    static abstract int HashSize { get; }
    static abstract void HashData(ReadOnlySpan<byte> source, Span<byte> destination);
}
