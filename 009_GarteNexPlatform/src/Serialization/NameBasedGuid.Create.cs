using System;
using System.Buffers;

namespace GarteNex.Platform.Serialization
{
    public static partial class NameBasedGuid
    {
        /// <summary>
        /// Builds a name-based GUID (RFC 4122, 4.3): the namespace in network byte order followed by
        /// the name is hashed, the first 16 bytes of the hash are kept, and the version and variant
        /// bits are set.
        /// </summary>
        public static Guid Create<TNameBasedGuidVersion>(Guid namespaceId, ReadOnlySpan<byte> nameBytes) where TNameBasedGuidVersion : INameBasedGuidVersion<TNameBasedGuidVersion>
        {
            var buffer = ArrayPool<byte>.Shared.Rent(16 + nameBytes.Length);
            try
            {
                var source = buffer.AsSpan(0, 16 + nameBytes.Length);
                namespaceId.TryWriteBytes(source);
                SwapEndianness<TNameBasedGuidVersion>(source);
                nameBytes.CopyTo(source[16..]);
                Span<byte> hash = stackalloc byte[TNameBasedGuidVersion.HashSize];
                TNameBasedGuidVersion.HashData(source, hash);
                var guid = hash[..16];
                guid[6] = (byte)((guid[6] & 0x0F) | TNameBasedGuidVersion.Version);
                guid[8] = (byte)((guid[8] & 0x3F) | 0x80);
                SwapEndianness<TNameBasedGuidVersion>(guid);
                return new Guid(guid);
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(buffer);
            }
        }
    }
}
