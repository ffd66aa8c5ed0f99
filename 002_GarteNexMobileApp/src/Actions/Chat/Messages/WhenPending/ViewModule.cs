/*
 * Supplies the view for the pending state of chat messages as a ViewInfo that ignores its
 * environment, emits the empty output and always succeeds with a new View.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.WhenPending
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class ViewModule
  {
    /// <summary>
    /// The spinner shown while the message history loads reads nothing and writes nothing: always
    /// Ok with its view.
    /// </summary>
    public static ViewInfo<a, b, c, View> info<a, b, c>() where b : IMonoid<b>
    {
      // The Writer is built once per info call, so every invocation of the reader returns that
      // same instance.
      var output = new Writer<b, FSharpResult<View, c>>(FSharpResult<View, c>.NewOk(new View()), Monoid.Empty<b>());
      return new ViewInfo<a, b, c, View>(new Reader<a, Writer<b, FSharpResult<View, c>>>(new ConstantView<a, b, c>(output)));
    }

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

      /// <summary>
      /// The argument is ignored, whatever environment is passed.
      /// </summary>
      public override Writer<b, FSharpResult<View, c>> Invoke(T0 _arg1) => output;
    }
  }
}
