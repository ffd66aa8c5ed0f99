/*
 * Tests an EntityEvent for the crashed, received or restored case and returns that case's stamped
 * payload through the out parameter. Received and Restored both yield a Stamp<TValue>, so only the
 * method that returned true tells which case matched. A false result leaves the stamp at its
 * default, which must not be read as an event.
 */
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class EntityEventExtensions
{
    public static bool IsCrashed<TError, TValue>(this EntityEvent<TError, TValue> entityEvent, out Stamp<TError> result)
    {
        if (entityEvent is EntityEvent<TError, TValue>.Crashed crashed)
        {
            result = crashed.Item;
            return true;
        }

        result = default;
        return false;
    }
    
    public static bool IsReceived<TError, TValue>(this EntityEvent<TError, TValue> entityEvent, out Stamp<TValue> result)
    {
        if (entityEvent is EntityEvent<TError, TValue>.Received received)
        {
            result = received.Item;
            return true;
        }
        
        result = default;
        return false;
    }
    
    public static bool IsRestored<TError, TValue>(this EntityEvent<TError, TValue> entityEvent, out Stamp<TValue> result)
    {
        if (entityEvent is EntityEvent<TError, TValue>.Restored restored)
        {
            result = restored.Item;
            return true;
        }
        
        result = default;
        return false;
    }
}
