/*
 * Interfaces that map one Type to another, by indexer or TryLookup.
 */
using System;

namespace GarteNex.Platform.Mvu;

public interface ITypeLookup
{
    Type this[Type type] { get; }
}

public interface ITypeLookupCase
{
    bool TryLookup(Type sourceType, out Type destinationType);
}
