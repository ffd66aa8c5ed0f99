/*
 * Maps a location to the signed-out screen's output, optionally adding an actions panel. The
 * invoked function reads the location's optional actions location and picks a terms-and-conditions
 * or language panel view for those two tags, and no panel otherwise. It lifts that choice into a
 * view that yields an optional actions view, then combines it with the signed-out view built from
 * valueViewInfo and dhd. The combined reader runs at once against environment, so callers receive
 * the finished writer rather than a deferred reader.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

public static partial class ViewModule
{
  internal sealed partial class SignedOutScreenAtLocationForViewReader<d, e, f, a, c, b> : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
  {
    /// <summary>
    /// The returned writer pairs the accumulated view output with a nested result: Ok holds the
    /// inner identified-or-error screen result, and Error holds a ViewError.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Location g) {
      // Only cts is read from the location here; it alone decides whether a panel view is chosen.
      var actionsLocation = g.cts;
      FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>> info;
      if (actionsLocation.IsSome) {
        switch (actionsLocation.Item.Tag) {
          case ActionsLocation.Tags.TermsAndConditions: {
            info = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
            break;
          }
          case ActionsLocation.Tags.Language: {
            // This helper takes the bare a as a type argument where the terms helper takes
            // AppViewEnvironmentValue<a>, yet both produce the same ViewInfo type, so info has one
            // type across all branches.
            info = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, a, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
            break;
          }
          // Any other actions tag leads to no panel, the same outcome as an absent actions
          // location.
          default:
            info = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;
            break;
        }
      } else {
        // With no actions location at all, info stays empty and the no-panel branch below is
        // taken.
        info = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;
      }
      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> optionalView;
      // A chosen panel is adapted so its Actions.View result comes out as ValueSome, which gives
      // both branches the FSharpValueOption<Actions.View> value type that the combining view
      // takes.
      if (info.IsSome) {
        optionalView = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ActionsPanelAsSomeForLocationView<d, e, f, a, c, b>(info.Item.ViewInfo)));
      } else {
        // Without a panel, a fixed writer holding Ok(ValueNone) and the monoid's empty output
        // stands in, so this step appends no view output and cannot yield an error.
        var noView = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        optionalView = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantOptionalPanelForLocationView<d, e, f, a, c, b>(noView)));
      }
      // The combining view receives valueViewInfo, dhd and the optional panel view, and its value
      // is the identified-or-error screen result.
      var identifiedView = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new OptionalPanelThenSignedOutForLocationView<d, e, f, a, c, b>(valueViewInfo, dhd, optionalView.ViewInfo)));
      // Each call to Invoke builds these views anew, so nothing chosen for one location carries
      // over to the next.
      return identifiedView.ViewInfo.Reader.Invoke(environment);
    }
  }
}
