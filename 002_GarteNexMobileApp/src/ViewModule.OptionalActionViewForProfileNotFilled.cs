/*
 * Turns an optional Actions.View into a finished view result by first building a step that writes
 * the action, if there is one, into the view output and yields unit. Invoke chooses between two
 * constant steps. With no action, it wraps an Ok unit and the empty output in
 * ConstantUnitViewAlternate. With an action, it wraps an Ok unit whose output carries only that
 * action in ConstantUnitView. The chosen step's reader is then passed, with the class's
 * valueViewInfo and viewBuilder fields, into RecordedActionStepThenProfileFormAsError, and that
 * combined reader is run at once against the environment field.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class OptionalActionViewForProfileNotFilled : FSharpFunc<FSharpValueOption<Actions.View>, Writer<
        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
        FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<AuthenticatedIdentity, OkView>, ErrorView>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Both branches assign actionViewInfo with the same type, so the code after the if runs
        /// identically whichever branch was taken. Only the wrapper class and the output inside the
        /// writer differ.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
            FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>
            Invoke(FSharpValueOption<Actions.View> a)
        {
            ViewInfo<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
                Unit> actionViewInfo;

            // A ValueNone input means there is no action to record, yet the step still yields Ok,
            // so the later combination sees an ordinary unit result rather than an error.
            if (a.IsNone)
            {
                // F# represents unit as null, so NewOk(null) is an Ok carrying unit. The output is
                // the monoid's empty value, so this step adds nothing to the view output.
                var emptyWriter =
                    new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>,
                            Unit, Unit>>>(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>,
                            Unit, Unit>>.NewOk(null),
                        GarteNex.Platform.Domain.Monoid.Empty<
                            ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>());

                // The prepared writer is handed to ConstantUnitViewAlternate, whereas the branch
                // with an action uses ConstantUnitView. The reader type is the same in both, so
                // either fits actionViewInfo.
                actionViewInfo = new ViewInfo<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
                    Unit>(
                    new Reader<
                        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                        Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
                        new ConstantUnitViewAlternate<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(emptyWriter)));
            }
            else
            {
                // a.Item is read only in this branch, where IsNone was false, so a value is
                // present. It is rewrapped as ValueSome inside an MVOption for the action slot.
                var emptyValue = AppViewOutputValue.empty<Actions.View, MVOption<Never>>();
                // Only the action slot differs from AppViewOutputValue.empty, so the other fields
                // stay at their empty values.
                var outputValue = new AppViewOutputValue<Actions.View, MVOption<Never>>(
                    emptyValue.IsPending,
                    emptyValue.NavigationItem,
                    emptyValue.HeaderOutput,
                    MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(a.Item)),
                    emptyValue.NotificationTokenUpdate,
                    emptyValue.UnreadOnlineMessages,
                    emptyValue.Toasts);

                // The same pattern applies one level up. Expiration, entity targets, connectivity
                // issues and redirect location are copied from the empty ViewOutput, so the only
                // content this output contributes is the action value built above.
                var emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>();
                var output = new ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>(
                    emptyOutput.Expiration,
                    emptyOutput.EntityTargets,
                    emptyOutput.ConnectivityIssues,
                    emptyOutput.RedirectLocation,
                    outputValue);

                // A null value is again the unit value. This writer pairs unit with the output
                // that carries the action.
                var unitWriter =
                    new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, Unit>(
                        null, output);
                // Lifts the unit writer into the Result-typed writer that ViewInfo expects,
                // wrapping its value in Ok and keeping its output unchanged.
                var actionWriter =
                    new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>,
                            Unit, Unit>>>(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>,
                            Unit, Unit>>.NewOk(unitWriter.Value),
                        unitWriter.Output);

                actionViewInfo = new ViewInfo<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
                    Unit>(
                    new Reader<
                        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                        Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
                        new ConstantUnitView<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(actionWriter)));
            }

            // Only the reader is taken from actionViewInfo. It becomes the third argument of the
            // combined step below.
            var actionReader = actionViewInfo.ViewInfo;

            // The combined step's value type changes from unit to a Result of an identified OkView
            // or an ErrorView. This matches the inner Result that Invoke returns inside its
            // writer.
            var resultViewInfo = new ViewInfo<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
                FSharpResult<GarteNex.Platform.Domain.Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                    Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                        FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
                    new RecordedActionStepThenProfileFormAsError<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(valueViewInfo, viewBuilder, actionReader)));

            var resultReader = resultViewInfo.ViewInfo;
            // Running the reader with the environment field produces the writer directly, so
            // Invoke returns a finished output and result rather than a reader still waiting for
            // an environment.
            return resultReader.Reader.Invoke(environment);
        }
    }
}
