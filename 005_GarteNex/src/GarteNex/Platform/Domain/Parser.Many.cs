using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain;

public static partial class Parser
{
    /// <summary>
    /// The loop behind every "many" parser: runs the parser again and again from the state the
    /// last match left, consing each value onto acc, until it fails. The failed attempt consumes
    /// nothing, so the result holds the state after the last match, and the list in parse order
    /// (acc is newest first, and is reversed once at the end). It never fails itself.
    /// </summary>
    internal static System.ValueTuple<FSharpList<TItem>, TState> manyTailRecCore<TState, TItem>(Parser<TState, TItem> p, FSharpList<TItem> acc, TState state)
    {
        while (true)
        {
            FSharpValueOption<System.ValueTuple<TItem, TState>> result = p.wj.Invoke(state);
            if (result.Tag == 0)
            {
                return new System.ValueTuple<FSharpList<TItem>, TState>(ListModule.Reverse<TItem>(acc), state);
            }

            acc = FSharpList<TItem>.Cons(result.Item.Item1, acc);
            state = result.Item.Item2;
        }
    }
}
