/*
 * Tests an EntityView for its absence, failure or success case and hands out that case's item
 * through the out parameter. Each method checks one nested case with a type pattern, so a null
 * view, or one that is none of these cases, gets false from all three.
 */
namespace GarteNex.Platform.Mvu;

public static class EntityViewExtensions
{
    public static bool IsAbsence<TAbsence, TFailure, TSuccess>(this EntityView<TAbsence, TFailure, TSuccess> entityView, out TAbsence result)
    {
        if (entityView is EntityView<TAbsence, TFailure, TSuccess>.Absence absence)
        {
            result = absence.Item;
            return true;
        }

        // The out value must be assigned on every path. Default is null for reference item types
        // and zero-valued for value types, so check the return value first.
        result = default;
        return false;
    }

    public static bool IsFailure<TAbsence, TFailure, TSuccess>(this EntityView<TAbsence, TFailure, TSuccess> entityView, out TFailure result)
    {
        if (entityView is EntityView<TAbsence, TFailure, TSuccess>.Failure failure)
        {
            result = failure.Item;
            return true;
        }

        result = default;
        return false;
    }
    
    public static bool IsSuccess<TAbsence, TFailure, TSuccess>(this EntityView<TAbsence, TFailure, TSuccess> entityView, out TSuccess result)
    {
        if (entityView is EntityView<TAbsence, TFailure, TSuccess>.Success success)
        {
            result = success.Item;
            return true;
        }

        result = default;
        return false;
    }
}
