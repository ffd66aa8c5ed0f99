/*
 * Builds view descriptions for the actions screens as readers over a view environment that yield
 * written output plus either a View or a ViewError. One factory passes the terms-and-conditions
 * view info, whose environment has a Unit location, to NewTermsAndConditions and gets back a
 * ViewInfo over an environment with any location type. The other first reads the current actions
 * location from the environment and then combines it with ViewInfoBuilder.viewInfo.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;

namespace GarteNex.Mobile.App.Actions {
  public static partial class ViewModule {
    /// <summary>
    /// TOutput must be an IMonoid, and it is the same output type the inner terms-and-conditions
    /// info is built with; every other type parameter passes through unchanged except the location,
    /// which is Unit on the inner environment.
    /// </summary>
    public static ViewInfo
      <ViewEnvironment<TState, TLocation, TIdentity, TTime, TEnvironmentValue>,
      TOutput,
      TError,
      View> infoWhenTermsAndConditions<TState, TLocation, TIdentity, TTime, TEnvironmentValue, TOutput, TError>()
        where TOutput : IMonoid<TOutput> => new(NewTermsAndConditions<TState, TLocation, TIdentity, TTime, TEnvironmentValue, TOutput, TError>(
      TermsAndConditions.ViewModule.info<ViewEnvironment<TState, Unit, TIdentity, TTime, TEnvironmentValue>, TOutput, TError>()
        .ViewInfo));

    /// <summary>
    /// The inner reader lifts CurrentLocation into a Writer holding a result of ActionsLocation or
    /// ViewError. ViewReaderClosure pairs that reader with ViewInfoBuilder.viewInfo to form the
    /// outer reader, which yields a View or a ViewError.
    /// </summary>
    public static ViewInfo
      <ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
      ViewOutput<EntityTarget, TRequirement, AppViewOutputValue<TCommand, TNavigationCommand>>,
      ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TServicesError, TDeviceError, TCmdError>,
      View> infoWhenLocation<TEnvironmentValue, TRequirement, TCommand, TNavigationCommand, TServicesError, TDeviceError, TCmdError>() =>
      new(new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TRequirement, AppViewOutputValue<TCommand, TNavigationCommand>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TServicesError, TDeviceError, TCmdError>>>>(
        new ViewReaderClosure<TEnvironmentValue, TRequirement, TCommand, TNavigationCommand, TServicesError, TDeviceError, TCmdError>(ViewInfoBuilder.viewInfo,
          new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TRequirement, AppViewOutputValue<TCommand, TNavigationCommand>>, FSharpResult<ActionsLocation, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TServicesError, TDeviceError, TCmdError>>>>(
            new LiftActionsLocationReader<TEnvironmentValue, TRequirement, TCommand, TNavigationCommand, TServicesError, TDeviceError, TCmdError>(CurrentLocation<TEnvironmentValue>())))));
  }
}
