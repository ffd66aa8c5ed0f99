/*
 * Decides from a Shared.Location's cts value whether a signed-in view gets an optional actions
 * panel, returning a writer whose Ok value is ValueSome of an Actions.View or ValueNone. The Some
 * branch reads the current ActionsLocation, lifts it with LiftActionsLocationReader, turns it into
 * an Actions.View through ViewReaderClosure and the viewInfo builder, moves it back to a
 * Location-keyed environment with ActionsPanelAtActionsLocation and wraps it with
 * ActionsPanelAsValueSome. The None branch wraps a fixed Ok(ValueNone) writer with empty output in
 * ViewWithLocationNoActionsPanel. The chosen ViewInfo is then run once against environment.
 */
using System;
using Microsoft.FSharp.Core;
using static GarteNex.Platform.Mvu.ViewInfoBuilder;
using Domain = GarteNex.Platform.Domain;
using Mvu = GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ViewWithLocationOptionalActionsPanel<d, e, f, a, c, b> : FSharpFunc<Shared.Location, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The type parameters are declared in the order d, e, f, a, c, b, so the fifth one
        /// supplies AppViewOutputValue's value type and the sixth ViewOutput's middle argument;
        /// callers must pass them in that order.
        /// </summary>
        public override Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>
            Invoke(Shared.Location location)
        {
            // cts is the optional ActionsLocation inside the Location and the only input the
            // branch looks at.
            var actionsLocation = location.cts;
            Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> result;
            // IsSome guards the Item read below; an absent value goes to the empty branch.
            if (actionsLocation.IsSome)
            {
                // The inner steps run against an environment keyed by Shared.ActionsLocation. The
                // current value is handed to ActionsPanelAtActionsLocation, whose result is typed back on Shared.Location so
                // it fits the outer result.
                var current = actionsLocation.Item;
                // Builder handed to ViewReaderClosure together with the lifted location reader.
                var builder = viewInfo;
                // CurrentLocation yields the bare ActionsLocation; LiftActionsLocationReader then
                // wraps it so it returns a Writer with an FSharpResult and can be chained with
                // steps that may fail or emit output.
                var readLocation = new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.ActionsLocation>(GarteNex.Mobile.App.Actions.ViewModule.CurrentLocation<a>().Reader);
                var locationInfo = new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>, Shared.ActionsLocation>(
                    new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.ActionsLocation, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>(
                        new GarteNex.Mobile.App.Actions.ViewModule.LiftActionsLocationReader<a, b, Actions.View, c, d, e, f>(readLocation)));
                // This step still runs on the ActionsLocation-keyed environment and has
                // Actions.View as its Ok value.
                var actionsView = new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>, Actions.View>(
                    new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>(
                        new GarteNex.Mobile.App.Actions.ViewModule.ViewReaderClosure<a, b, Actions.View, c, d, e, f>(builder, locationInfo.ViewInfo)));
                var locatedView = new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>, Actions.View>(
                    new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>(
                        new ActionsPanelAtActionsLocation<d, e, f, a, c, b>(current, actionsView.ViewInfo)));
                // ActionsPanelAsValueSome lifts the Ok value to FSharpValueOption<Actions.View>,
                // so both branches share one result type.
                result = new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>(
                        new ActionsPanelAsValueSome<d, e, f, a, c, b>(locatedView.ViewInfo)));
            }
            else
            {
                var none = FSharpValueOption<Actions.View>.ValueNone;
                // Without an ActionsLocation the answer is Ok(ValueNone) paired with
                // Monoid.Empty's ViewOutput, so this writer carries no output and no Error value.
                var emptyOutput = new Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<FSharpValueOption<Actions.View>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>.NewOk(none),
                    Domain.Monoid.Empty<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
                // ViewWithLocationNoActionsPanel puts the fixed writer into the same
                // Location-keyed reader shape as the Some branch.
                result = new Mvu.ViewInfo<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>(
                        new ViewWithLocationNoActionsPanel<d, e, f, a, c, b>(emptyOutput)));
            }
            // The chosen reader is invoked with environment, and the writer it returns, holding
            // any output together with the Ok or Error value, is passed back unchanged.
            var reader = result.ViewInfo;
            return reader.Reader.Invoke(environment);
        }
    }
}
