/*
 * Pattern-match helpers that test whether a CommandEvent is the submitted, crashed or completed
 * case and, if so, hand out its payload through an out parameter. On a mismatch each helper
 * returns false with the out value set to default, so callers should read the value only after a
 * true result.
 */
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

public static class CommandEventExtensions
{
    public static bool IsCommandSubmitted<TRequest, TError, TResponse>(this CommandEvent<TRequest, TError, TResponse> commandEvent,
        out TRequest request)
    {
        if (commandEvent is CommandEvent<TRequest, TError, TResponse>.CommandSubmitted commandSubmitted)
        {
            request = commandSubmitted.Item;
            return true;
        }

        // For an unconstrained TRequest this default is null when the request type is a reference
        // type.
        request = default;
        return false;
    }

    public static bool IsCommandCrashed<TRequest, TError, TResponse>(this CommandEvent<TRequest, TError, TResponse> commandEvent,
        out Stamp<TError> stamp)
    {
        if (commandEvent is CommandEvent<TRequest, TError, TResponse>.CommandCrashed commandCrashed)
        {
            stamp = commandCrashed.Item;
            return true;
        }

        stamp = default;
        return false;
    }
    
    public static bool IsCommandCompleted<TRequest, TError, TResponse>(this CommandEvent<TRequest, TError, TResponse> commandEvent,
        out Stamp<TResponse> stamp)
    {
        if (commandEvent is CommandEvent<TRequest, TError, TResponse>.CommandCompleted commandCompleted)
        {
            stamp = commandCompleted.Item;
            return true;
        }

        stamp = default;
        return false;
    }
}
