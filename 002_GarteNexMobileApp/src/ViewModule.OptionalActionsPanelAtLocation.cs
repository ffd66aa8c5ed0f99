/*
 * Builds the optional actions panel for a signed-in view from the current Shared.Location, where
 * the location's cts value alone decides whether a panel exists. When cts holds an
 * ActionsLocation, Invoke stacks four steps: a current-location read lifted by
 * LiftActionsLocationReader, ViewReaderClosure to reach an Actions.View,
 * SignedInActionsPanelAtActionsLocation to move back onto a Location-keyed environment, and
 * SignedInActionsPanelAsValueSome to make the view optional. When cts is ValueNone, a writer
 * holding Ok(ValueNone) with an empty ViewOutput is wrapped by SignedInNoActionsPanel instead. The
 * chosen ViewInfo is then run once against environment and its writer is returned. The type
 * parameters d, e, f, a, b and c pass through every step unchanged.
 */
using Microsoft.FSharp.Core;
using System;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedInOptionalActionsPanelOfLocation<d, e, f, a, b, c> : FSharpFunc<Shared.Location, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Maps a location to the panel's writer: a ViewOutput log paired with an FSharpResult
        /// whose Ok case is an optional Actions.View and whose Error case is a ViewError.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(Shared.Location location)
        {
            // Both branches assign info, and reader is taken from it only after the if/else, so
            // every path reaches the final call with both set.
            GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader;
            GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> info;
            Shared.Location locationCopy = location;
            Shared.Location currentLocation = locationCopy;
            GarteNex.Platform.Mvu.ViewInfo.Builder builder = dcp;
            // cts is the optional ActionsLocation carried by the Location; its presence is the
            // only thing that picks the branch, e.g. a Location whose cts is ValueNone goes
            // straight to the empty branch.
            FSharpValueOption<Shared.ActionsLocation> actionsLocationOption = currentLocation.cts;
            // For FSharpValueOption, tag 0 is ValueNone, so a non-zero tag means ValueSome and
            // Item is only read when a value is present.
            if (actionsLocationOption.Tag != 0)
            {
                // The matched ActionsLocation is kept so it can be handed, with the inner reader,
                // to SignedInActionsPanelAtActionsLocation.
                Shared.ActionsLocation matchedLocation = actionsLocationOption.Item;
                Shared.ActionsLocation actionsLocation = matchedLocation;
                // Builder that ViewReaderClosure uses to combine the lifted location reader into a
                // step producing an Actions.View.
                GarteNex.Platform.Mvu.ViewInfo.Builder
                                innerBuilder = GarteNex.Platform.Mvu.ViewInfoBuilder.viewInfo;
                // Reader over an environment keyed by ActionsLocation rather than Location; it
                // yields the bare ActionsLocation from Actions.ViewModule.CurrentLocation, with no
                // writer or result wrapper yet.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.ActionsLocation>
                    locationReader = new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.ActionsLocation>(Actions.ViewModule.CurrentLocation<a>().Reader);
                // LiftActionsLocationReader turns that plain reader into the ViewInfo shape, a
                // reader returning a Writer of ViewOutput and an FSharpResult, so it can be
                // chained with view steps that may fail or emit output.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Shared.ActionsLocation>
                    locationInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Shared.ActionsLocation>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.ActionsLocation, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                    new Actions.ViewModule.LiftActionsLocationReader<a, b, Actions.View, c, d, e, f>(locationReader)));
                // Only the reader held by locationInfo is needed by the next step.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.ActionsLocation, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> locationInfoReader = locationInfo.ViewInfo;
                // ViewReaderClosure combines innerBuilder with the lifted location reader into a
                // step whose Ok value is an Actions.View; it still runs against the
                // ActionsLocation-keyed environment.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Actions.View>
                    actionsViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Actions.View>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                    new Actions.ViewModule.ViewReaderClosure<a, b, Actions.View, c, d, e, f>(innerBuilder, locationInfoReader)));
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Actions.View> boundViewInfo = actionsViewInfo;
                // boundViewInfo is the same instance as actionsViewInfo; its reader is the one the
                // environment bridge below wraps.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> actionsViewReader = boundViewInfo.ViewInfo;
                // SignedInActionsPanelAtActionsLocation receives the matched actionsLocation and
                // the ActionsLocation-keyed reader and yields a reader over the Location-keyed
                // environment, which is the environment type the outer result requires.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Actions.View>
                    mappedViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Actions.View>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                    new ViewModule.SignedInActionsPanelAtActionsLocation<d, e, f, a, b, c>(actionsLocation, actionsViewReader)));
                // Location-keyed reader whose Ok value is still a plain Actions.View, before it is
                // made optional.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> mappedViewReader = mappedViewInfo.ViewInfo;
                // SignedInActionsPanelAsValueSome wraps that reader so its Ok value becomes
                // FSharpValueOption<Actions.View>, the same result type the None branch produces.
                info = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                new ViewModule.SignedInActionsPanelAsValueSome<d, e, f, a, b, c>(mappedViewReader)));

            }
            else
            {
                // A Location without an ActionsLocation shows no panel; this is reported as
                // ValueNone inside Ok, not as an error.
                FSharpValueOption<Actions.View>
                    noView = FSharpValueOption<Actions.View>.ValueNone;
                // The writer is built directly from Ok(ValueNone) and Monoid.Empty's ViewOutput,
                // so this branch adds nothing to the output log and reads nothing from the
                // environment while building it.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>
                    emptyOutput = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>.NewOk(
                    noView), GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
                // SignedInNoActionsPanel gives the fixed writer the same reader-over-Location
                // shape as the Some branch, so both can be held in info.
                info = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                                new ViewModule.SignedInNoActionsPanel<d, e, f, a, b, c>(emptyOutput)));
            }

            // Which steps run depends on the location argument, while the values they read come
            // from environment when the reader is invoked.
            reader = info.ViewInfo;
            // The composed step is evaluated against environment, a ViewEnvironment keyed by
            // Shared.Location; any output it emits and its Ok or Error value come back together in
            // the returned writer.
            return reader.Reader.Invoke(environment);
        }
    }
}
