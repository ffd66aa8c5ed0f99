/*
 * Captures what a function from the actions view environment to a View result needs: a view
 * builder and a reader over the same environment. Both the reader and the closure produce a writer
 * with the same output and error types. The reader's result holds an ActionsLocation, while the
 * closure's result holds a View.
 */
namespace GarteNex.Mobile.App.Actions
{
  using GarteNex.Mobile.App.Shared;
  using GarteNex.Platform.Domain;
  using GarteNex.Platform.Mvu;
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class ViewReaderClosure<TEnvironmentValue, TIdentity, TOutputValue, TOutputError, TError1, TError2, TError3> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, TIdentity, AppViewOutputValue<TOutputValue, TOutputError>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      /// <summary>
      /// This reader's type matches the closure's own function type except that its Ok value is an
      /// ActionsLocation rather than a View.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, TIdentity, AppViewOutputValue<TOutputValue, TOutputError>>, FSharpResult<ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;
      /// <summary>
      /// Stores both arguments as given, without checking either for null.
      /// </summary>
      [DebuggerNonUserCode]
      internal ViewReaderClosure(ViewInfo.Builder builder, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, TIdentity, AppViewOutputValue<TOutputValue, TOutputError>>, FSharpResult<ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
      {
        this.builder = builder;
        this.reader = reader;
      }
    }
  }
}
