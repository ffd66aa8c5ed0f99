/*
 * Turns an optional action into a finished view result. Invoke first builds a step whose value is
 * unit. With no action that step yields Ok and an empty output; with an action it yields Ok and an
 * output carrying that action. The step's reader is passed to ActionsPanelThenSignedOutScreen
 * together with the stored view info and builder. The combined reader is then run at once against
 * the environment kept from the constructor. The constructor sets all three fields, and Invoke
 * reads them.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule {
  /// <summary>
  /// An F# function object that maps an optional action to a Writer of view output and a nested
  /// Result. The generic parameters only shape the output, error and environment types and are not
  /// inspected here.
  /// </summary>
  [Serializable]
  internal sealed class RecordActionView<TPageError, TEntity, THttpError, TEnvironmentValue, TOutputValue, TNotification>
    : FSharpFunc<
        FSharpValueOption<Actions.View>,
        Writer<
          ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
          FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
        >
      > {
    /// <summary>
    /// Passed unchanged to ActionsPanelThenSignedOutScreen on every call; its last type argument is
    /// WhenNotAuthenticated.View rather than Unit.
    /// </summary>
    public ViewInfo<
      ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
      ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
      ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>,
      WhenNotAuthenticated.View
    > valueViewInfo;

    /// <summary>
    /// Passed through to ActionsPanelThenSignedOutScreen on each call.
    /// </summary>
    public ViewInfo.Builder builder;

    /// <summary>
    /// Every call runs the combined reader against this one environment.
    /// </summary>
    public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

    /// <summary>
    /// Stores the three values exactly as given.
    /// </summary>
    internal RecordActionView(
      ViewInfo<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
        ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>,
        WhenNotAuthenticated.View
      > valueViewInfo,
      ViewInfo.Builder builder,
      ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) {
      this.valueViewInfo = valueViewInfo;
      this.builder = builder;
      this.environment = environment;
    }

    /// <summary>
    /// The action only decides which output the first step contributes; the returned Writer comes
    /// from the combined reader.
    /// </summary>
    public override Writer<
      ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
      FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
    > Invoke(FSharpValueOption<Actions.View> action) {
      ViewInfo<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
        ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>,
        Unit
      > actionInfo;

      // Tag 0 is ValueNone, so this branch handles the case with no action.
      if (action.Tag == 0) {
        // Ok wraps the unit value, which is null in .NET, with the empty output, so this step adds
        // nothing to the output.
        var emptyWriter = new Writer<
          ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
          FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
        >(
          FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>.NewOk(null),
          Monoid.Empty<ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>>());

        // Wraps the fixed writer in a Reader through ConstantRootUnitWriter, then in view info
        // whose value type is Unit.
        actionInfo = new ViewInfo<
          ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
          ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
          ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>,
          Unit
        >(new Reader<
          ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
          Writer<
            ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
          >
        >(new ConstantRootUnitWriter<TPageError, TEntity, THttpError, TEnvironmentValue, TOutputValue, TNotification>(emptyWriter)));
      } else {
        // Starts from the empty output value and replaces only its fourth field, so every other
        // field keeps its empty value.
        var emptyValue = AppViewOutputValue.empty<Actions.View, TOutputValue>();
        // The action is stored as ValueSome inside MVOption; for example, an action A becomes
        // MVOption(ValueSome A) in that field.
        var outputValue = new AppViewOutputValue<Actions.View, TOutputValue>(
          emptyValue.ctz,
          emptyValue.cua,
          emptyValue.cub,
          MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(action.Item)),
          emptyValue.cud,
          emptyValue.cue,
          emptyValue.cuf);

        // The same pattern one level up: every field of the empty ViewOutput is copied, and only
        // its value part is replaced by outputValue.
        var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>>();
        var output = new ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>(
          emptyOutput.Expiration,
          emptyOutput.EntityTargets,
          emptyOutput.ConnectivityIssues,
          emptyOutput.RedirectLocation,
          outputValue);

        // A Writer with a unit value and the output that carries the action; its Value and Output
        // are then lifted into a Writer whose value is a Result.
        var unitWriter = new Writer<ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>, Unit>(null, output);
        // This step yields Ok, so the action travels in the output rather than as an error.
        var resultWriter = new Writer<
          ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
          FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
        >(
          FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>.NewOk(unitWriter.Value),
          unitWriter.Output);

        // Wrapped the same way as in the no-action branch, so both branches produce view info of
        // the same type.
        actionInfo = new ViewInfo<
          ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
          ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
          ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>,
          Unit
        >(new Reader<
          ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
          Writer<
            ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
          >
        >(new ConstantRootUnitWriter<TPageError, TEntity, THttpError, TEnvironmentValue, TOutputValue, TNotification>(resultWriter)));
      }

      // Only the reader part of the action step is passed on.
      var actionReader = actionInfo.ViewInfo;

      // Builds view info whose value is the nested Result of an identified OkView or an ErrorView,
      // which matches the return type of Invoke.
      var identityInfo = new ViewInfo<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
        ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>,
        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>
      >(new Reader<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
        Writer<
          ViewOutput<EntityTarget, TNotification, AppViewOutputValue<Actions.View, TOutputValue>>,
          FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TPageError, TEntity, THttpError>>
        >
      >(new ActionsPanelThenSignedOutScreen<TPageError, TEntity, THttpError, TEnvironmentValue, TOutputValue, TNotification>(valueViewInfo, builder, actionReader)));

      // Runs the reader right away with the stored environment instead of returning a reader, so
      // the caller receives the finished Writer.
      return identityInfo.ViewInfo.Reader.Invoke(environment);
    }
  }
}
