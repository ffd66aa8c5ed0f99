/*
 * Turns an optional action view into a first view step and chains it with
 * PanelThenSignedOutIdentifiedView, which produces an authenticated-or-error result. If a view is
 * present, it is placed into an otherwise empty output value, and the step succeeds with that
 * output. If the option is empty, the step succeeds with an empty output. Both branches wrap their
 * writer in the same reader shape, so the chaining code below is shared. The combined reader is
 * run against environment at once, and the first step never yields a view error itself.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class OptionalPanelThenSignedOutIdentifiedView : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// Each call builds fresh readers and runs them once against environment, so nothing from
        /// one call is kept for the next.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(FSharpValueOption<Actions.View> a)
        {
            FSharpValueOption<Actions.View> option = a;

            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Unit> viewInfo;

            // For FSharpValueOption, tag 0 is ValueNone, so Item must not be read in this branch.
            if (option.Tag == 0)
            {
                // With no view, the step's value is Ok unit and its output is the monoid's empty
                // value, so it adds nothing when outputs are combined.
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> emptyWriter = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk((Unit)null!), Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>());

                // The prepared writer is wrapped in a reader here so that both branches hand the
                // later step a ViewInfo of the same type.
                viewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new ConstantRootUnitWriter<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(emptyWriter)));
            }
            else
            {
                // Only reached for ValueSome, so Item holds the view to record.
                Actions.View view = option.Item;

                // Starting from the empty value keeps every field except the one replaced below at
                // its default.
                AppViewOutputValue<Actions.View, MVOption<Never>> defaults = AppViewOutputValue.empty<Actions.View, MVOption<Never>>();

                // The view goes into the fourth constructor slot as MVOption of ValueSome. The
                // other six arguments are copied from defaults, so, for example, ctz and cuf stay
                // as in the empty value.
                AppViewOutputValue<Actions.View, MVOption<Never>> viewOutputValue = new AppViewOutputValue<Actions.View, MVOption<Never>>(defaults.ctz, defaults.cua, defaults.cub, MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(view)), defaults.cud, defaults.cue, defaults.cuf);

                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>();

                // Expiration, entity targets, connectivity issues and redirect location come from
                // the empty output, so the only non-empty part of this output is the value
                // carrying the view.
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>> viewOutput = new ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, viewOutputValue);

                // Pairs a unit value with the view-bearing output before it is lifted into a
                // result.
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, Unit> unitWriter = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, Unit>((Unit)null!, viewOutput);

                // The unit value is wrapped in Ok so the writer matches the error-carrying result
                // type the later step expects. The output is passed through unchanged.
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> resultWriter = new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(unitWriter.Value), unitWriter.Output);

                // Built exactly like the empty branch, differing only in the writer it wraps.
                viewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, Unit>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new ConstantRootUnitWriter<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Location>(resultWriter)));
            }

            // The first step's reader becomes the third argument of
            // PanelThenSignedOutIdentifiedView, which receives it after valueViewInfo and builder.
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> @do = viewInfo.ViewInfo;

            // The step's reader is passed on with valueViewInfo and builder. The final value is an
            // authenticated result or an error view, nested inside the outer view-error result.
            ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> continuation = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(new PanelThenSignedOutIdentifiedView(valueViewInfo, builder, @do)));

            // Extracts the composed reader whose writer carries the nested result: an outer
            // view-error result holding an inner authenticated-or-error-view result.
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> select = continuation.ViewInfo;

            // Running the reader with environment yields the writer holding the combined output
            // and the nested result that Invoke returns.
            return select.Reader.Invoke(environment);
        }
    }
}
