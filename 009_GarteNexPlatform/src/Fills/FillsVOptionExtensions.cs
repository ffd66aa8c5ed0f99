using Microsoft.FSharp.Core;

namespace Fills;

public static class FillsVOptionExtensions
{
    /// <summary>
    /// The Try pattern over an F# value option: true with the value for ValueSome, false with
    /// default for ValueNone.
    /// </summary>
    public static bool TryGetValue<T>(this FSharpValueOption<T> option, out T value)
    {
        if (option.IsValueSome)
        {
            value = option.Value;
            return true;
        }

        value = default;
        return false;
    }
}
