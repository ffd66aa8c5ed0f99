namespace GarteNex.Mobile.App.Actions.ContactUs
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
    }
  }
}
