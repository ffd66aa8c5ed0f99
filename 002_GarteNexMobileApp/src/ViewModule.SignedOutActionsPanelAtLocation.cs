/*
 * Chooses the actions panel for a location on the signed-out screen and evaluates the resulting
 * view against an environment. Invoke maps the location's cts value to an optional Actions view
 * info: the terms-and-conditions and language cases get one, and every other case gets none. It
 * lifts that into a reader whose result is an optional Actions.View, then combines it with
 * valueViewInfo and dar through OptionalPanelThenSignedOutAsError. The combined reader runs at
 * once with environment, so each call returns a Writer carrying ViewOutput and a nested
 * FSharpResult.
 */
#nullable disable
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationByActionsCase<d, e, f, a, b, c>
        : FSharpFunc<Shared.Location, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// As an FSharpFunc override, this is the body run when the function is applied to a
        /// location; the generic parameters d, e, f, a, b and c are only threaded through the types
        /// and never inspected here.
        /// </summary>
        public override Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            Shared.Location location)
        {
            FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>> actionsInfo;
            // An absent cts value leads to no panel info, the same outcome as an unmatched case
            // below.
            FSharpValueOption<Shared.ActionsLocation> actionsLocation = location.cts;
            if (actionsLocation.IsNone)
            {
                actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;
            }
            else if (actionsLocation.Value.IsTermsAndConditions)
            {
                // This branch passes the whole Shared.AppViewEnvironmentValue<a> as a type
                // argument, while the language branch passes only a, so type arguments cannot be
                // copied between the two calls.
                actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(
                    Actions.ViewModule.infoWhenTermsAndConditions<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
            }
            else if (actionsLocation.Value.IsLanguage)
            {
                actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(
                    Actions.ViewModule.infoWhenLanguage<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, a, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
            }
            else
            {
                // Any ActionsLocation case other than the two above falls back to ValueNone, so a
                // new case that needs a panel requires its own branch here.
                actionsInfo = FSharpValueOption<ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;
            }

            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> optionalInfo;
            // Both branches must yield a ViewInfo with the same FSharpValueOption<Actions.View>
            // result type so that one combinator can consume either.
            if (actionsInfo.IsSome)
            {
                // Only the reader is taken from the chosen info; ActionsPanelAsSome receives it to
                // build a reader with the optional result type this branch needs.
                var actionsReader = actionsInfo.Value.ViewInfo;
                optionalInfo = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ActionsPanelAsSome<d, e, f, a, c, b>(actionsReader)));
            }
            else
            {
                // With no panel, the result is fixed in advance rather than computed from the
                // environment.
                var noView = FSharpValueOption<Actions.View>.ValueNone;
                // Ok(ValueNone) is paired with Monoid.Empty, the identity output, so combining
                // this Writer with others adds nothing to the accumulated ViewOutput.
                var emptyOutput = new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(noView),
                    Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
                // ConstantOptionalActionsPanel is given the prebuilt Writer rather than a reader,
                // keeping the type consistent with the other branch.
                optionalInfo = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ConstantOptionalActionsPanel<d, e, f, a, c, b>(emptyOutput)));
            }

            // The optional panel reader goes last, after valueViewInfo and dar, into
            // OptionalPanelThenSignedOutAsError, which builds the reader with the nested result
            // type that Invoke returns.
            var optionalReader = optionalInfo.ViewInfo;
            var info = new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                    new OptionalPanelThenSignedOutAsError<d, e, f, a, c, b>(valueViewInfo, dar, optionalReader)));
            var reader = info.ViewInfo;
            // The composed reader runs immediately with environment instead of being returned, so
            // the whole view chain is evaluated on every call to Invoke.
            return reader.Reader.Invoke(environment);
        }
    }
}
