/*
 * Caches the type mapping that a subclass computes per source type in a concurrent dictionary, so
 * ForType normally runs once per type.
 */
using System.Collections.Concurrent;

namespace GarteNex.Platform.Mvu;

public abstract class FactoryTypeLookup : ITypeLookup
{
    readonly ConcurrentDictionary<Type, Type> dictionary = new();

    public Type this[Type type] =>
        dictionary.GetOrAdd(
            type,
            static (@as, by) => by.ForType(@as),
            this);

    protected abstract Type ForType(Type sourceType);
}
