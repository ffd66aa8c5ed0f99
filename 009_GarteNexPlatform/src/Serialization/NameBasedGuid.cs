/*
 * Builds name-based GUIDs from a namespace GUID and name bytes; the non-generic Create uses the
 * SHA-1 version type.
 */
using System;

namespace GarteNex.Platform.Serialization
{
    public static partial class NameBasedGuid
    {
        public static Guid Create(Guid namespaceId, ReadOnlySpan<byte> nameBytes)
        {
            return Create<Sha1NameBasedGuidVersion>(namespaceId, nameBytes);
        }
        
        /// <summary>
        /// Reverses bytes 0–3 and swaps the pairs 4/5 and 6/7 in place, so 00 01 02 03 04 05 06 07
        /// becomes 03 02 01 00 05 04 07 06. Bytes 8 onward stay put, and applying it twice restores
        /// the input.
        /// </summary>
        internal static void SwapEndianness<TNameBasedGuidVersion>(Span<byte> guid) where TNameBasedGuidVersion : INameBasedGuidVersion<TNameBasedGuidVersion> {
            SwapBytes<TNameBasedGuidVersion>(guid, 0, 3);
            SwapBytes<TNameBasedGuidVersion>(guid, 1, 2);
            SwapBytes<TNameBasedGuidVersion>(guid, 4, 5);
            SwapBytes<TNameBasedGuidVersion>(guid, 6, 7);
        }
        internal static void SwapBytes<TNameBasedGuidVersion>(Span<byte> guid, int left, int right) where TNameBasedGuidVersion : INameBasedGuidVersion<TNameBasedGuidVersion> {
            byte temp = guid[left];
            guid[left] = guid[right];
            guid[right] = temp;
        }
    }
}
