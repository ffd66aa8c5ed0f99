/*
 * Lets a view reader that needs no location run where the environment carries an ActionsLocation.
 * It rebuilds the environment with the location dropped and passes the other parts through
 * unchanged. A second function type takes an ActionsLocation and holds a view-info builder
 * together with a full environment, both captured when it is constructed.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class DropLocationReader<TSettings, TErrorOne, TErrorTwo, TErrorThree, TMsg, TInterop> : FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>>, Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>>>
    {
      /// <summary>
      /// The location in the incoming environment is never read here, so the wrapped reader's
      /// result cannot depend on it.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>> Invoke(
        ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>> environment)
      {
        // The wrapped reader expects Unit in the location slot, which is why the environment has
        // to be rebuilt before the call.
        FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>>, Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>>> fsharpFunc = reader.Reader;
        ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>> environment1 = environment;
        // F# represents unit as null, so null fills the Unit location slot, while State, Identity,
        // Now and Value are passed across in their original positions.
        return fsharpFunc.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>>(environment1.State, null, environment1.Identity, environment1.Now, environment1.Value));
      }
    }

    [Serializable]
    internal sealed partial class ViewInfoClosure<TSettings, TErrorOne, TErrorTwo, TErrorThree, TMsg, TInterop> : FSharpFunc<ActionsLocation, Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder viewInfo;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>> environment;

      [DebuggerNonUserCode]
      internal ViewInfoClosure(
        ViewInfo.Builder viewInfo,
        ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>> environment)
      {
        // Both arguments are stored as given with no validation, so a null builder is accepted at
        // construction.
        this.viewInfo = viewInfo;
        this.environment = environment;
      }
    }
  }
}
