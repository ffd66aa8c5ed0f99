/*
 * Turns a Location into a finished view result by choosing which actions panel, if any, belongs on
 * the screen and combining it with the instance's other view readers. Only the TermsAndConditions
 * and Language action locations produce a panel. Every other location, including one with no
 * actions part, gets a constant panel that reports no view. The chosen panel reader is passed,
 * with valueViewInfo and djd, to OptionalPanelThenSignedOutAsError. The composed reader is then
 * run at once against the instance's environment, so the caller gets the Writer pair of output and
 * result rather than a deferred reader.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
namespace GarteNex.Mobile.App;
public static partial class ViewModule {
  internal sealed partial class SignedOutScreenAtLocationWithGenericPanelBind : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> {
    /// <summary>
    /// Each call builds a fresh reader chain from the location and evaluates it immediately;
    /// nothing is stored between calls, so two calls with the same location rebuild the same
    /// composition.
    /// </summary>
    public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(Location location) {
      // Holds the actions view info for the location, or ValueNone when the location has no panel
      // of its own; every branch below assigns it before it is read.
      FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Actions.View>> actionsInfo;
      // A location whose cts part is None has no actions sub-location, so no panel is selected.
      if (location.cts.IsNone) {
        actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Actions.View>>.ValueNone;
      } else {
        ActionsLocation actionsLocation = location.cts.Value;
        // Only two tags map to a panel; a new ActionsLocation case that needs a panel must get its
        // own branch here, or it falls to default and shows none.
        switch (actionsLocation.Tag) {
          case ActionsLocation.Tags.TermsAndConditions: {
            // Both info functions are generic and take no arguments, so each supplies a reader
            // definition that only runs when the composed reader is invoked with an environment.
            actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>());
            break;
          }
          case ActionsLocation.Tags.Language: {
            actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, Unit, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>());
            break;
          }
          // Any other actions location is treated the same as an absent one.
          default: {
            actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Actions.View>>.ValueNone;
            break;
          }
        }
      }

      ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpValueOption<Actions.View>> optionalView;
      // When no panel applies, a constant reader stands in, so the later composition receives a
      // reader of the same optional-view type whichever branch ran.
      if (actionsInfo.IsNone) {
        var noView = FSharpValueOption<Actions.View>.ValueNone;
        // The writer carries Ok(ValueNone) with the monoid's empty output, so this branch adds no
        // output entries and cannot produce a ViewError; for example, a location with cts None
        // yields Ok ValueNone and empty output.
        var optionWriter = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(noView), Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>());
        optionalView = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpValueOption<Actions.View>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new ConstantOptionalActionsPanel<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(optionWriter)));
      } else {
        // The selected info's inner reader is unwrapped and handed to ActionsPanelAsSome, whose
        // reader type yields a FSharpValueOption<Actions.View>, the same shape the constant branch
        // produces.
        var actionsReader = actionsInfo.Value.ViewInfo;
        optionalView = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpValueOption<Actions.View>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new ActionsPanelAsSome<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(actionsReader)));
      }

      // Only the reader inside the ViewInfo is needed for composing; the wrapper itself is not
      // used further.
      var optionalViewReader = optionalView.ViewInfo;
      // The composed reader takes valueViewInfo, djd and the optional panel reader and produces
      // the nested result: the outer Result can carry a ViewError, and the inner one holds either
      // an identified OkView or an ErrorView.
      var viewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new OptionalPanelThenSignedOutAsError<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(valueViewInfo, djd, optionalViewReader)));
      var reader = viewInfo.ViewInfo;
      // Invoking the reader with environment performs the actual view evaluation; any output
      // written by the panel or the other readers comes back inside the returned Writer.
      return reader.Reader.Invoke(environment);
    }
  }
}
