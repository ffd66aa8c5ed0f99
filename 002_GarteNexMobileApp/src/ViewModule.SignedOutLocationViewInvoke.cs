/*
 * Builds the signed-out view for a Location as a function that returns a Writer pairing view
 * output with a nested result. Invoke picks an actions panel from the location's cts case: terms
 * and conditions, language, or no panel for any other case or when cts is absent. It then lifts
 * that choice into a reader that yields an optional panel. It composes this with the class's
 * valueViewInfo and builder through OptionalPanelThenSignedOutForLocationView. Finally it runs the
 * composed reader against the class's environment field.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class LocationView<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
    : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    /// <summary>
    /// Each call builds the panel choice and the composition again from the given location, holding
    /// them only in locals. What Invoke returns therefore depends on that location and on the
    /// class's valueViewInfo, builder and environment fields.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(Location location)
    {
      // IsSome is tested before Value in both conditions, so an absent cts falls through to
      // ValueNone instead of reading Value. Terms and conditions is tested first, and a cts that
      // is neither case also gives ValueNone. The language info is instantiated with
      // TEnvironmentValue itself, while the terms info takes
      // AppViewEnvironmentValue<TEnvironmentValue>.
      FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Actions.View>> actionsInfo =
        location.cts.IsSome && location.cts.Value.IsTermsAndConditions
          ? FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Actions.View>>
            .NewValueSome(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>())
          : location.cts.IsSome && location.cts.Value.IsLanguage
            ? FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Actions.View>>
              .NewValueSome(Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, TEnvironmentValue, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>())
            : FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, Actions.View>>.ValueNone;

      // Both branches are brought to one ViewInfo type whose result is
      // FSharpValueOption<Actions.View>, so the composition below needs no branching of its own.
      // When a panel was chosen, its ViewInfo is wrapped to report ValueSome. Otherwise a constant
      // writer is used that holds Ok(ValueNone) with Monoid.Empty as its output, contributing no
      // view output of its own.
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, FSharpValueOption<Actions.View>> optionalActionsInfo =
        actionsInfo.IsSome
          ? new(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
              new ActionsPanelAsSomeForLocationView<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(actionsInfo.Value.ViewInfo)))
          : new(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
              new ConstantOptionalPanelForLocationView<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(
                new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
                  FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(FSharpValueOption<Actions.View>.ValueNone),
                  Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>>()))));

      // The optional panel's ViewInfo is passed along with valueViewInfo and builder, and the
      // combined reader's result is the nested FSharpResult that Invoke returns. In that result
      // the outer error is the ViewError and the inner result separates an identified OkView from
      // an ErrorView.
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> locationInfo =
        new(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>(
          new OptionalPanelThenSignedOutForLocationView<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(valueViewInfo, builder, optionalActionsInfo.ViewInfo)));

      // The composed reader is run here against the class's environment field, and its Writer,
      // holding both the accumulated output and the result, is returned unchanged.
      return locationInfo.ViewInfo.Reader.Invoke(environment);
    }
  }
}
