/*
 * Adapts readers that build the actions view so they fit the app-wide view environment keyed by a
 * general Location. LiftView pins the environment to one ActionsLocation. Lift turns a successful
 * actions view into a present optional value. LiftConst wraps an already computed writer. LiftView
 * returns exactly the reader type that Lift accepts, so the two can be applied one after the
 * other. Each result is a Reader whose function comes from FuncConvert, so it can be invoked as an
 * F# function.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using V = GarteNex.Mobile.App.Actions.View;

namespace GarteNex.Mobile.App;

public static partial class ViewModule {
  /// <summary>
  /// The incoming environment's location is discarded: the inner reader always sees the location
  /// passed here, while state, identity, time and the extra value pass through unchanged.
  /// </summary>
  public static Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>>, Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T4>>, FSharpResult<GarteNex.Mobile.App.Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>>>
    LiftView<T, T2, T4, T6, T7, T8>(
      ActionsLocation location,
      Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>>, Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T4>>, FSharpResult<GarteNex.Mobile.App.Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>>> reader) =>
    new(FuncConvert.FromFunc((ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>> environment) => {
      var j = reader.Reader;
      // A new environment is constructed rather than reused because its location type parameter
      // differs (ActionsLocation instead of Location).
      return j.Invoke(new ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>>(environment.State, location, environment.Identity, environment.Now, environment.Value));
    }));

  /// <summary>
  /// Runs the reader against the same environment without changes; only the success type of its
  /// result is widened.
  /// </summary>
  public static Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>>, Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T4>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>>>
    Lift<T, T2, T4, T6, T7, T8>(
      Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>>, Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<V, T4>>, FSharpResult<V, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>>> reader) =>
    new(FuncConvert.FromFunc((ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T>> env) => {
      var r = reader.Reader.Invoke(env);
      // Result.Map wraps an Ok value and leaves an Error as it is, so Ok v becomes Ok (ValueSome
      // v). The inner writer's Output is carried over, so nothing it emitted is lost.
      return
        new Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T4>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>>(ResultModule.Map(FuncConvert.FromFunc<V, FSharpValueOption<GarteNex.Mobile.App.Actions.View>>((GarteNex.Mobile.App.Actions.View Item) => FSharpValueOption<V>.NewValueSome(Item)), r.Value), r.Output);
    }));

  /// <summary>
  /// The returned reader never reads its environment, so every call yields the same writer a. For
  /// that reason the environment value type T3 is left completely free.
  /// </summary>
  public static Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T4>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>>>
    LiftConst<T2, T3, T4, T6, T7, T8>(
      Writer<ViewOutput<EntityTarget, T2, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, T4>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T6, T7, T8>>> a) {
    return
      new(FuncConvert.FromFunc((ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1) => a));
  }
}
