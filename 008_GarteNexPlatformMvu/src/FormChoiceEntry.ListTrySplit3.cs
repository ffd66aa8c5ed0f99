using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu
{
    public static partial class FormChoiceEntry
    {
        public static partial class ListSplitting
        {
            /// <summary>
            /// Splits the list around its first item that matches arg: the items before it, the
            /// item, and the items after it. ValueNone when no item matches.
            /// </summary>
            public static FSharpValueOption<System.ValueTuple<FSharpList<TItem>, TItem, FSharpList<TItem>>> listTrySplit3<TArg, TItem>(TArg arg, FSharpFunc<TArg, FSharpFunc<TItem, bool>> predicate, FSharpList<TItem> list) =>
                TrySplitAtFirstMatch(arg, predicate, list, list, 0);
        }
    }
}
