/*
 * DropLocationReader holds a reader that builds the actions view from a signed-in environment
 * whose location is Unit. ViewInfoClosure picks the actions screen for an ActionsLocation: it
 * builds Actions.ViewModule.LocationView from its captured environment and invokes it with that
 * location.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class DropLocationReader<TSettings, TErrorOne, TErrorTwo, TErrorThree, TMsg, TInterop>
    {
      /// <summary>
      /// The location type here is Unit, so this reader does not depend on a route location. Its
      /// result is an Actions.View or a ViewError that combines the two fixed status views with the
      /// three error type parameters.
      /// </summary>
      public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>>, Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>>> reader;

      internal DropLocationReader(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TSettings>>, Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>>> reader) => this.reader = reader;
    }

    /// <summary>
    /// Picks the actions screen for the location (Actions.ViewModule.LocationView).
    /// </summary>
    internal sealed partial class ViewInfoClosure<TSettings, TErrorOne, TErrorTwo, TErrorThree, TMsg, TInterop>
    {
      /// <summary>
      /// A new LocationView is built on each call from the captured environment field, so the
      /// location is the only input that varies between calls.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TInterop>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorOne, TErrorTwo, TErrorThree>>> Invoke(ActionsLocation location) =>
        new Actions.ViewModule.LocationView<TSettings, TMsg, Actions.View, TInterop, TErrorOne, TErrorTwo, TErrorThree>(environment).Invoke(location);
    }
  }
}
