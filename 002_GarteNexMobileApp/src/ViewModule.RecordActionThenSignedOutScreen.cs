/*
 * Turns an optional ActionsView into the writer a view step returns, with the final value coming
 * from a WhenNotAuthenticated.View source. RecordActionThenSignedOutView first builds a
 * unit-valued ViewInfo step: with no actions view the step writes an empty output, otherwise it
 * writes an output whose only filled slot is the actions view. That step, together with
 * valueViewInfo and def, goes to UnitViewReader. The resulting reader is then run against
 * environment. OptionalActionReaderThenSignedOutView carries the same valueViewInfo and def, plus
 * a reader that yields the optional actions view from the environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionsView = GarteNex.Mobile.App.Actions.View;

namespace GarteNex.Mobile.App;

public static partial class ViewModule {

    internal sealed partial class RecordActionThenSignedOutView<d, e, f, a, c, b> : FSharpFunc<
        FSharpValueOption<ActionsView>,
        Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
            FSharpResult<
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {

        /// <summary>
        /// Builds a reader around the actions step and evaluates it right away, so the writer
        /// returned already holds both the recorded action output and the nested result.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
            FSharpResult<
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(FSharpValueOption<ActionsView> actionsView) {

            // Both branches assign this, so the later UnitViewReader always gets an actions step
            // of the same Reader-over-Writer shape, whether or not an action exists.
            ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                Unit> actionsViewInfo;

            // With no action there is nothing to record, so the step succeeds with the F# unit
            // value (null) and contributes only the monoid's empty output.
            if (actionsView.IsNone) {
                var noActionsOutput = new Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>>());

                // Wraps the fixed writer as the Reader that ViewInfo requires, so an absent action
                // still fits the same composition as a present one.
                actionsViewInfo = new ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Unit>(
                    new Reader<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ConstantRootUnitWriter<d, e, f, a, c, b>(noActionsOutput)));
            } else {
                // Starts from the empty output value so every slot but the actions one stays at
                // its neutral value and cannot overwrite anything when outputs are combined.
                var emptyValue = AppViewOutputValue.empty<ActionsView, c>();
                // Copies all fields of the empty value except the fourth, which becomes an
                // MVOption holding ValueSome of the supplied actions view. Keep the argument order
                // in step with the constructor if fields are added.
                var outputValue = new AppViewOutputValue<ActionsView, c>(
                    emptyValue.ctz,
                    emptyValue.cua,
                    emptyValue.cub,
                    MVOption<ActionsView>.NewMVOption(FSharpValueOption<ActionsView>.NewValueSome(actionsView.Item)),
                    emptyValue.cud,
                    emptyValue.cue,
                    emptyValue.cuf);

                // Same approach one level up: only the Value slot differs from empty. Expiration,
                // entity targets, connectivity issues and redirect location stay neutral.
                var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>>();
                var output = new ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>(
                    emptyOutput.Expiration,
                    emptyOutput.EntityTargets,
                    emptyOutput.ConnectivityIssues,
                    emptyOutput.RedirectLocation,
                    outputValue);

                // A writer with a unit value (null) and the built output, so the action is
                // recorded purely as written output.
                var told = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, Unit>(null, output);
                // Re-wraps the told writer so its value is an Ok result, which gives it the
                // result-and-error type the ViewInfo reader expects. An error is never produced
                // here.
                var actionsOutput = new Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(told.Value),
                    told.Output);

                // Same wrapping as the no-action branch. The only difference is the output the
                // fixed writer carries.
                actionsViewInfo = new ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Unit>(
                    new Reader<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<
                            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ConstantRootUnitWriter<d, e, f, a, c, b>(actionsOutput)));
            }

            // Joins the actions step with valueViewInfo and def through UnitViewReader. The result
            // type is the nested ok/error view result, with ViewError as the outer error channel.
            var resultViewInfo = new ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<
                        ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                        FSharpResult<
                            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                    new UnitViewReader<d, e, f, a, c, b>(valueViewInfo, def, actionsViewInfo.ViewInfo)));

            // Evaluates the composed reader against environment. Whatever output the actions step
            // wrote is part of the returned writer alongside the final result.
            return resultViewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class OptionalActionReaderThenSignedOutView<d, e, f, a, c, b> : FSharpFunc<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
        Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
            FSharpResult<
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {

        /// <summary>
        /// Source of the WhenNotAuthenticated.View value, passed on to UnitViewReader when the
        /// actions step is composed.
        /// </summary>
        public ViewInfo<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
            WhenNotAuthenticated.View> valueViewInfo;

        /// <summary>
        /// Builder passed unchanged to UnitViewReader next to valueViewInfo.
        /// </summary>
        public ViewInfo.Builder def;

        /// <summary>
        /// Reads the optional ActionsView from the environment. It may fail with the same ViewError
        /// type used by the rest of the chain.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                FSharpResult<
                    FSharpValueOption<ActionsView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        /// <summary>
        /// Holds the three pieces as public fields. The constructor itself does no validation and
        /// no work.
        /// </summary>
        internal OptionalActionReaderThenSignedOutView(
            ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                WhenNotAuthenticated.View> valueViewInfo,
            ViewInfo.Builder def,
            Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>,
                    FSharpResult<
                        FSharpValueOption<ActionsView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) {
            // Stored unchanged, so the instance uses exactly the values it was given.
            this.valueViewInfo = valueViewInfo;
            this.def = def;
            this.reader = reader;
        }
    }
}
