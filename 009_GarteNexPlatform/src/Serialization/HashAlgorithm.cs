/*
 * Two implementations of INameBasedGuidVersion that plug MD5 and SHA-1 into name-based GUID
 * generation as static interface members. Each reports a version value, its hash length in bytes
 * and a span-based hash function.
 */
using System;
using System.Security.Cryptography;

namespace GarteNex.Platform.Serialization;

public readonly struct Md5NameBasedGuidVersion : INameBasedGuidVersion<Md5NameBasedGuidVersion>
{
    public static int Version => 48;
    public static int HashSize => MD5.HashSizeInBytes;

    /// <summary>
    /// The destination must hold at least HashSize bytes; MD5.HashData throws when it is shorter.
    /// </summary>
    public static void HashData(ReadOnlySpan<byte> source, Span<byte> destination) =>
        MD5.HashData(source, destination);
}

public readonly struct Sha1NameBasedGuidVersion : INameBasedGuidVersion<Sha1NameBasedGuidVersion>
{
    public static int Version => 80;
    public static int HashSize => SHA1.HashSizeInBytes;

    public static void HashData(ReadOnlySpan<byte> source, Span<byte> destination) =>
        SHA1.HashData(source, destination);
}
