using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class ViewModule
  {
    /// <summary>
    /// Ignores its argument of type T0 and always yields the same stored output, so the pending
    /// view does not depend on the input.
    /// </summary>
    [Serializable]
    internal sealed class ConstantView<T0, b, c> : FSharpFunc<T0, Writer<b, FSharpResult<View, c>>> where b : IMonoid<b>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<b, FSharpResult<View, c>> output;

      [DebuggerNonUserCode]
      internal ConstantView(Writer<b, FSharpResult<View, c>> output)
      {
        this.output = output;
      }
    }
  }
}
