/*
 * Wraps the not-authenticated view as F# function objects so it can run inside a pipeline that
 * expects the nested authenticated-or-error result. DeferredNotAuthenticatedView waits for a unit
 * argument. It then adapts the WhenNotAuthenticated.View view info so its success type matches
 * that nested result, and runs it against an environment the instance already holds.
 * NotAuthenticatedViewReader and SelectedViewContinuation capture the same view info and builder,
 * paired with either a unit-result reader or an environment. Later code can then call them as
 * functions of an environment or of an optional selected Actions.View. All three produce the same
 * Writer shape, whose error side is ViewError.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using System;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App;
public static partial class ViewModule
{
  internal sealed partial class DeferredNotAuthenticatedView : FSharpFunc<Unit, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// The unit argument carries no data; it only delays running the view until Invoke is called.
    /// The returned Writer holds whatever output and Ok or Error the not-authenticated view
    /// produces, passed through the mapper.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(Unit unitValue)
    {
      // The success type here is WhenNotAuthenticated.View, which does not match the nested
      // Identified/ErrorView result this function must return, hence the mapping below.
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> notAuthenticatedViewInfo = valueViewInfo;
      // The bare Reader is taken out so it can be handed to the mapper; no environment is applied
      // yet.
      Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> notAuthenticatedReader = notAuthenticatedViewInfo.ViewInfo;
      // The mapper wraps the inner reader as a new function over the same environment, ViewOutput
      // and ViewError types. Only the success type changes, to
      // FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> mappedViewInfo =
        new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
          new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
            new NotAuthenticatedResultMapper<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(notAuthenticatedReader)));
      // The Reader is unwrapped again from the new view info so its function can be invoked
      // directly.
      Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mappedReader = mappedViewInfo.ViewInfo;
      // The view runs only at this point, with the stored environment. Each call to Invoke runs it
      // again.
      return mappedReader.Reader.Invoke(environment);
    }
  }

  [Serializable]
  internal sealed partial class NotAuthenticatedViewReader : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// The not-authenticated view info, of the same type as the one DeferredNotAuthenticatedView
    /// maps.
    /// </summary>
    public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo;
    /// <summary>
    /// Builder captured together with the view info.
    /// </summary>
    public ViewInfo.Builder builder;
    /// <summary>
    /// Reader over the same environment whose success value is unit, so only its output and any
    /// ViewError carry information.
    /// </summary>
    public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

    /// <summary>
    /// Stores each argument unchanged in its matching field.
    /// </summary>
    internal NotAuthenticatedViewReader(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
    {
      this.valueViewInfo = valueViewInfo;
      this.builder = builder;
      this.reader = reader;
    }
  }

  [Serializable]
  internal sealed partial class SelectedViewContinuation : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
  {
    /// <summary>
    /// The continuation's argument is the selected Actions.View, which may be ValueNone. It carries
    /// the same not-authenticated view info as the other closures.
    /// </summary>
    public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo;
    public ViewInfo.Builder builder;
    /// <summary>
    /// Captured in advance so the continuation needs only the optional selected view when invoked.
    /// </summary>
    public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

    /// <summary>
    /// Stores the three arguments in their matching fields as given.
    /// </summary>
    internal SelectedViewContinuation(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
    {
      this.valueViewInfo = valueViewInfo;
      this.builder = builder;
      this.environment = environment;
    }
  }
}
