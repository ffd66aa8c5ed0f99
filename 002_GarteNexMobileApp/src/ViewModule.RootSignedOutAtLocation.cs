/*
 * Builds the signed-out screen's view for a given location as an F# function object. Invoke picks
 * an optional actions panel from the location, then runs the combined view against environment.
 * The location's cts value selects a terms-and-conditions or language view info from
 * Actions.ViewModule, and any other value yields no panel. Both outcomes are brought to one view
 * info whose result is an optional Actions.View, so the combining closure always receives the same
 * shape. That closure is built with valueViewInfo and dil, and its reader is applied at once,
 * returning a Writer that pairs the accumulated view output with either the screen's outcome or a
 * view error.
 */
namespace GarteNex.Mobile.App {
    using Microsoft.FSharp.Core;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using ViewEnv = global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>;
    using ViewOut = global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>;
    using ViewErr = global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>;

    public static partial class ViewModule {
        internal sealed partial class AppSignedOutScreenAtLocation : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> {
            /// <summary>
            /// The return type nests the screen's Ok/ErrorView outcome inside a result whose error
            /// side is ViewErr, so failures of the view machinery are kept apart from the screen's
            /// own error view.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> Invoke(global::GarteNex.Mobile.App.Shared.Location location) {
                // Starts as ValueNone, so every path that matches no handled tag falls through to
                // the no-panel branch below.
                FSharpValueOption<ViewInfo<ViewEnv, ViewOut, ViewErr, Actions.View>> actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnv, ViewOut, ViewErr, Actions.View>>.ValueNone;
                FSharpValueOption<ActionsLocation> actionsLocation = location.cts;
                if (actionsLocation.IsValueSome) {
                    // Only two tags are handled here; any other ActionsLocation case, like an
                    // empty cts, leaves actionsViewInfo as ValueNone instead of failing.
                    switch (actionsLocation.Item.Tag) {
                    case ActionsLocation.Tags.TermsAndConditions:
                        actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnv, ViewOut, ViewErr, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, global::System.DateTimeOffset, AppViewEnvironmentValue<Unit>, ViewOut, ViewErr>());
                        break;
                    case ActionsLocation.Tags.Language:
                        // Unlike the terms case, this passes Unit rather than
                        // AppViewEnvironmentValue<Unit> as the fifth type argument.
                        actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnv, ViewOut, ViewErr, Actions.View>>.NewValueSome(Actions.ViewModule.infoWhenLanguage<State, Location, Identity, global::System.DateTimeOffset, Unit, ViewOut, ViewErr>());
                        break;
                    }
                }

                // Both branches assign this with the same type, so the closure below does not need
                // to know whether a panel was chosen.
                ViewInfo<ViewEnv, ViewOut, ViewErr, FSharpValueOption<Actions.View>> optionalViewInfo;
                if (actionsViewInfo.IsValueSome) {
                    // Wraps the chosen view's reader so its result takes the
                    // FSharpValueOption<Actions.View> type, matching the empty branch.
                    optionalViewInfo = new ViewInfo<ViewEnv, ViewOut, ViewErr, FSharpValueOption<Actions.View>>(
                        new Reader<ViewEnv, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>(new MapToValueSome<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(actionsViewInfo.Item.ViewInfo)));
                } else {
                    // With no panel, the result is Ok(ValueNone) paired with the monoid's empty
                    // output, so this branch adds no view output and raises no error.
                    Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>> noneWriter = new Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>(
                        FSharpResult<FSharpValueOption<Actions.View>, ViewErr>.NewOk(FSharpValueOption<Actions.View>.ValueNone),
                        Monoid.Empty<ViewOut>());
                    // Wraps that fixed writer as a reader, giving it the same ViewInfo type as the
                    // panel branch.
                    optionalViewInfo = new ViewInfo<ViewEnv, ViewOut, ViewErr, FSharpValueOption<Actions.View>>(
                        new Reader<ViewEnv, Writer<ViewOut, FSharpResult<FSharpValueOption<Actions.View>, ViewErr>>>(new ConstantViewOption<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(noneWriter)));
                }

                // Combines valueViewInfo, dil and the optional panel's reader into one reader
                // whose Ok value is the screen's Ok/ErrorView outcome.
                ViewInfo<ViewEnv, ViewOut, ViewErr, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> combined = new ViewInfo<ViewEnv, ViewOut, ViewErr, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Reader<ViewEnv, Writer<ViewOut, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewErr>>>(new OptionalPanelThenSignedOutForValueViewClosure<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(valueViewInfo, dil, optionalViewInfo.ViewInfo)));
                // Nothing above runs until this call applies the combined reader to environment,
                // so each Invoke builds and evaluates the view afresh.
                return combined.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
