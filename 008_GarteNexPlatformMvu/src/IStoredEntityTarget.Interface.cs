/*
 * Lets generic code constrained to StoredEntityTarget call static members of an entity type: one
 * derives entity info from a key and state, the other wraps an entity event into Event.
 */
using static GarteNex.Platform.Domain.Builders;

namespace GarteNex.Platform.Mvu
{
    public interface IStoredEntityTarget<Key, State, Event, EntityInfoError, EntityInfoItem, StoredEntityTarget>
        where StoredEntityTarget : IStoredEntityTarget<Key, State, Event, EntityInfoError, EntityInfoItem, StoredEntityTarget>
    {
        static abstract EntityInfo<EntityInfoError, EntityInfoItem> EntityInfo__(Key key, State state);
        static abstract Event NamedEvent__(Key key, EntityEvent<EntityInfoError, EntityInfoItem> EntityEvent);
    }
}
