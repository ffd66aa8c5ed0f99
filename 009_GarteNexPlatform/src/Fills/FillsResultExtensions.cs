using Microsoft.FSharp.Core;

namespace Fills;

public static class FillsResultExtensions
{
    /// <summary>
    /// The Try pattern over an F# result: true with the value for Ok, false with default for
    /// Error; the error itself stays on ErrorValue.
    /// </summary>
    public static bool TryGetValue<T, TError>(this FSharpResult<T, TError> result, out T value)
    {
        if (result.IsOk)
        {
            value = result.ResultValue;
            return true;
        }

        value = default;
        return false;
    }
}
