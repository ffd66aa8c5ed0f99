/*
 * Turns an optional action view into a view step and then runs that step inside a larger view
 * pipeline against a fixed environment. RecordPanelThenSignedOutForLocationView keeps the
 * not-authenticated view step, a builder and an environment from its constructor. Its Invoke first
 * builds a Unit-valued step: when a view is present, that step writes the view into the action
 * slot of an otherwise empty output; when no view is present, it writes nothing. It then passes
 * that step, the stored view step and the builder to UnitViewReader and evaluates the result at
 * once. OptionalPanelThenSignedOutForLocationView is a serializable function over the same
 * environment type, holding a not-authenticated view step, a builder and a reader.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.WhenNotAuthenticated;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionView = GarteNex.Mobile.App.Actions.View;
using NotAuthenticatedView = GarteNex.Mobile.App.WhenNotAuthenticated.View;

public static partial class ViewModule
{
    internal sealed partial class RecordPanelThenSignedOutForLocationView<d, e, f, a, c, b>
        : FSharpFunc<FSharpValueOption<ActionView>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Invoke reads all three values. The environment is the one Invoke evaluates against, so
        /// the result is fixed by the environment given here, not by anything the caller supplies
        /// later.
        /// </summary>
        internal RecordPanelThenSignedOutForLocationView(
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                NotAuthenticatedView> valueViewInfo,
            ViewInfo.Builder builder,
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            dhb = builder;
            this.environment = environment;
        }

        /// <summary>
        /// Produces its result in three steps: build outputStep from the option, wrap it with
        /// valueViewInfo and dhb in a UnitViewReader, then run that reader. For ValueNone,
        /// outputStep yields Ok with an empty output; for ValueSome v, the output equals the empty
        /// output except that the action slot holds v.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(FSharpValueOption<ActionView> currentView)
        {
            // Typed to Unit because this step contributes only through the output it writes, never
            // through its value.
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                Unit> outputStep;

            // In FSharpValueOption, tag 0 is ValueNone, so this branch handles the case where
            // there is no action view.
            if (currentView.Tag == 0)
            {
                // F# unit is null at runtime, so Ok(null) is a successful Unit result. The empty
                // monoid output means this step adds nothing when it is combined with later
                // output.
                var emptyWriter = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>>());

                outputStep = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Unit>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ConstantRootUnitWriter<d, e, f, a, c, b>(emptyWriter)));
            }
            else
            {
                // Reached only when Tag is not 0, so Item holds the view.
                ActionView view = currentView.Item;
                // Starts from the empty value and replaces only the fourth slot with
                // MVOption(ValueSome view). Every other slot keeps its empty content, so combining
                // this output affects the action slot alone.
                var emptyValue = AppViewOutputValue.empty<ActionView, c>();
                var outputValue = new AppViewOutputValue<ActionView, c>(
                    emptyValue.ctz,
                    emptyValue.cua,
                    emptyValue.cub,
                    MVOption<ActionView>.NewMVOption(FSharpValueOption<ActionView>.NewValueSome(view)),
                    emptyValue.cud,
                    emptyValue.cue,
                    emptyValue.cuf);

                // Copies each field of the empty output, which makes the new value the only
                // non-empty part of the output.
                var emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>>();
                var output = new ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>(
                    emptyOutput.Expiration,
                    emptyOutput.EntityTargets,
                    emptyOutput.ConnectivityIssues,
                    emptyOutput.RedirectLocation,
                    outputValue);

                // The value is null (unit). The Unit writer is then lifted into an Ok result that
                // carries the same output unchanged.
                var unitWriter = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, Unit>(null, output);
                var resultWriter = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(unitWriter.Value),
                    unitWriter.Output);

                outputStep = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Unit>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ConstantRootUnitWriter<d, e, f, a, c, b>(resultWriter)));
            }

            // UnitViewReader receives outputStep's inner ViewInfo, not the wrapper. This is why
            // both branches must leave outputStep assigned before this point.
            var continuation = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                    new UnitViewReader<d, e, f, a, c, b>(valueViewInfo, dhb, outputStep.ViewInfo)));

            // Runs the composed reader right away against the environment captured at
            // construction, so Invoke performs the evaluation rather than returning a deferred
            // reader.
            return continuation.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class OptionalPanelThenSignedOutForLocationView<d, e, f, a, c, b>
        : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The not-authenticated view step, with the same environment, output and error types that
        /// the reader below uses.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
            NotAuthenticatedView> valueViewInfo;

        public ViewInfo.Builder dhc;

        /// <summary>
        /// Its result holds the same optional action view that RecordPanelThenSignedOutForLocationView.Invoke takes as input, wrapped
        /// in a Result with the same ViewError type.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>,
                FSharpResult<FSharpValueOption<ActionView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;
    }
}
