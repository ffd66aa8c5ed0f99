/*
 * Builds the part of a view where the user's profile is not yet filled, with an optional actions
 * panel drawn before the profile form. The Invoke method takes an optional actions view. If one is
 * present, it records the actions view in an otherwise empty view output. If not, it writes
 * nothing. It then joins that step with the profile form view info and runs the result against the
 * view environment. The closure class keeps the profile form view info, a view info builder and a
 * reader that yields the optional actions view.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using ActionsView = GarteNex.Mobile.App.Actions.View;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {

        internal sealed partial class WriteActionsPanelThenProfileForm<d, e, f, a, b, c> : FSharpFunc<FSharpValueOption<ActionsView>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Works in three stages: it turns the option into a view step of Unit, chains that
            /// step with the profile form into a view step, and runs that step's reader once
            /// against the environment to get the writer that holds both the output and the nested
            /// result.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(FSharpValueOption<ActionsView> viewModel)
            {
                // Both branches assign this, so the combined step below always gets a step for the
                // actions panel, even when there is no panel to show.
                ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit> actionsViewInfo;
                if (viewModel.IsSome)
                {
                    // Starts from the empty output value so that every other slot stays at its
                    // empty default. Only the actions slot, the fourth constructor argument, is
                    // replaced with ValueSome of the given view.
                    var emptyValue = AppViewOutputValue.empty<ActionsView, c>();
                    var outputValue = new AppViewOutputValue<ActionsView, c>(emptyValue.ctz, emptyValue.cua, emptyValue.cub, MVOption<ActionsView>.NewMVOption(FSharpValueOption<ActionsView>.NewValueSome(viewModel.Item)), emptyValue.cud, emptyValue.cue, emptyValue.cuf);
                    // Taking expiration, entity targets, connectivity issues and redirect location
                    // from the monoid empty keeps this step from adding any of those when outputs
                    // are combined. It only adds the actions view.
                    var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>>();
                    var output = new ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, outputValue);
                    // F# represents Unit as null, so a null value here is the unit result of a
                    // step that only writes output.
                    var unitWriter = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, Unit>(null, output);
                    // Rewraps the unit value as Ok, so the step has the Result shape that the view
                    // info pipeline expects. The output that was written is carried over
                    // unchanged.
                    var writer = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(unitWriter.Value), unitWriter.Output);
                    // The reader ignores nothing that it could compute. It wraps the writer
                    // prepared above, so the environment does not affect what the actions panel
                    // writes.
                    actionsViewInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(
                        new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantActionsPanelBeforeProfileForm<d, e, f, a, b, c>(writer)));
                }
                else
                {
                    // With no actions view, the step succeeds with unit and the empty output, so
                    // combining it with the profile form leaves the form's own output as it is.
                    var writer = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>>());
                    actionsViewInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Unit>(
                        new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ConstantNoActionsPanelBeforeProfileForm<d, e, f, a, b, c>(writer)));
                }
                // Chains the actions panel step before the profile form step. The result is a
                // nested Result: the outer layer carries a view error, and the inner layer is
                // either an identified OK view or an error view.
                var resultViewInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new ActionsPanelThenProfileForm<d, e, f, a, b, c>(valueViewInfo, dda, actionsViewInfo.ViewInfo)));
                // Running the reader with the environment evaluates the whole combined step. Its
                // writer is returned directly as this function's result.
                return resultViewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class OptionalActionsPanelReaderThenProfileForm<d, e, f, a, b, c> : 
            FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The view info for the profile-not-filled form. Its value is the view shown after the
            /// actions panel.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Produces the optional actions view inside a Result, so a view error can stop the
            /// chain before the panel or the form is built.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

            [DebuggerNonUserCode]
            internal OptionalActionsPanelReaderThenProfileForm(ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionsView, c>>, FSharpResult<FSharpValueOption<ActionsView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
            {
                // The constructor only stores its arguments. No view is built until the closure is
                // invoked with an environment.
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }
    }
}
