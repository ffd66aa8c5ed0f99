namespace GarteNex.Mobile.App.Actions.Survey
{
  using GarteNex.Mobile.App.Shared;
  using GarteNex.Platform.Domain;
  using GarteNex.Platform.Mvu;
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  
  public static partial class ViewModule
  {
    /// <summary>
    /// The panel reads nothing and writes nothing: always Ok with its view.
    /// </summary>
    public static ViewInfo<TInput, TWriter, TError, View> info<TInput, TWriter, TError>() where TWriter : IMonoid<TWriter>
    {
      var writer = new Writer<TWriter, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewOk(new View()), Monoid.Empty<TWriter>());
      return new ViewInfo<TInput, TWriter, TError, View>(new Reader<TInput, Writer<TWriter, FSharpResult<View, TError>>>(new ViewWriterClosure<TInput, TWriter, TError>(writer)));
    }

    /// <summary>
    /// Holds one writer and no state taken from TInput. TWriter must be a monoid so its log can be
    /// combined with the output of other views.
    /// </summary>
    [Serializable]
    internal sealed class ViewWriterClosure<TInput, TWriter, TError> : FSharpFunc<TInput, Writer<TWriter, FSharpResult<View, TError>>> where TWriter : IMonoid<TWriter>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<TWriter, FSharpResult<View, TError>> writer;
      [DebuggerNonUserCode]
      internal ViewWriterClosure(Writer<TWriter, FSharpResult<View, TError>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// The input is not read: every call returns the writer built once by info.
      /// </summary>
      public override Writer<TWriter, FSharpResult<View, TError>> Invoke(TInput _arg1) => writer;
    }
  }
}
