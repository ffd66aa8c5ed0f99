using System.Collections.Generic;

namespace Fills;

public static class FillsEnumerableExtensions
{
    /// <summary>
    /// Lazily yields, in source order, the results of the elements the selector accepts; elements
    /// it rejects are skipped.
    /// </summary>
    public static IEnumerable<TResult> TrySelect<TSource, TArg, TResult>(this IEnumerable<TSource> source, TArg arg, TrySelector<TArg, TSource, TResult> trySelector)
    {
        foreach (var element in source)
            if (trySelector(arg, element, out var result))
                yield return result;
    }
}
