/*
 * Maps the value carried by a HistoryF to a new type, leaving its other parts in place, like a map
 * over an optional bound.
 */
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace GarteNex.Platform.Domain;

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class HistoryF
{
  [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[2]{ 1, 1 })]
  public static HistoryF<b, c> mapF<a, b, c>([global::Microsoft.FSharp.Core.InlineIfLambda] FSharpFunc<a, b> mapping, HistoryF<a, c> historyF)
  {
    FSharpValueOption<HistoryBound<b>> item;
    // Only a ValueSome bound is rewritten: mapping runs on xo, and xp is kept as is; ValueNone
    // stays ValueNone without calling mapping.
    if (historyF.xm.Tag == FSharpValueOption<HistoryBound<a>>.Tags.ValueSome)
    {
      HistoryBound<a> value = historyF.xm.Item;
      item = FSharpValueOption<HistoryBound<b>>.NewValueSome(new HistoryBound<b>(mapping.Invoke(value.xo), value.xp));
    }
    else
      item = FSharpValueOption<HistoryBound<b>>.ValueNone;
    // xn is carried over unchanged, so the c type parameter stays the same.
    return new HistoryF<b, c>(item, historyF.xn);
  }
}
