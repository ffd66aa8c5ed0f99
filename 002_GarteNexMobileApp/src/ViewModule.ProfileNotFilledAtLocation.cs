/*
 * Builds the view for a location by choosing an optional actions view and combining it with the
 * identity result view. Invoke reads the location's cts value and picks the terms and conditions
 * info, the language info or none. It wraps that choice in a ViewInfo whose result is an optional
 * Actions.View. That ViewInfo is joined with valueViewInfo and dgs through
 * OptionalActionReaderThenProfileForm. The combined reader is then applied to environment, giving
 * a Writer of view output and a nested result.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;
/// <summary>
/// Actions.View functions
/// </summary>
public static partial class ViewModule
{
    /// <summary>
    /// Builds the view for a location: the terms and conditions or language view when the
    /// location points at one of them, combined with the identity result view
    /// </summary>
    internal sealed partial class ProfileFormWithPanelAtLocation<d, e, f, a, c, b> : FSharpFunc<Location,
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Every call rebuilds the whole chain from the location it is given. The returned Writer
        /// pairs the accumulated ViewOutput with either the inner identity result or a ViewError.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Location location)
        {
            // cts is an optional ActionsLocation. Each branch below checks IsSome before reading
            // Item, so a ValueNone location goes straight to the last branch.
            var actionsLocation = location.cts;
            FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>> actionsViewInfo;
            // Only the TermsAndConditions and Language tags pick a view. Any other tag, or no
            // actions location at all, leaves actionsViewInfo as ValueNone.
            if (actionsLocation.IsSome && actionsLocation.Item.Tag == ActionsLocation.Tags.TermsAndConditions)
                actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(
                    Actions.ViewModule.infoWhenTermsAndConditions<State, Location, AuthenticatedIdentity, DateTimeOffset,
                        AppViewEnvironmentValue<a>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
            else if (actionsLocation.IsSome && actionsLocation.Item.Tag == ActionsLocation.Tags.Language)
                actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.NewValueSome(
                    Actions.ViewModule.infoWhenLanguage<State, Location, AuthenticatedIdentity, DateTimeOffset,
                        a, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>());
            else
                actionsViewInfo = FSharpValueOption<ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Actions.View>>.ValueNone;

            // This holds the chosen view, or its absence, as a ViewInfo over an optional
            // Actions.View. The combining step further down takes its inner ViewInfo without
            // checking which branch produced it.
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>> optionalViewInfo;
            // Both branches build the same ViewInfo type over an optional Actions.View, so the combining
            // step below has a single shape whether or not a view was picked.
            if (actionsViewInfo.IsSome)
            {
                // The inner ViewInfo of the picked info goes to SignedInActionsPanelAsValueSome.
                // The resulting function is the reader, whose writer yields a result over an
                // optional Actions.View.
                optionalViewInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new SignedInActionsPanelAsValueSome<d, e, f, a, b, c>(actionsViewInfo.Item.ViewInfo)));
            }
            else
            {
                // When no view is picked, the writer is built ahead of time. It holds
                // Ok(ValueNone) as its result and Monoid.Empty as its output, so this path adds no
                // view output and no error.
                var emptyWriter = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
                    FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(
                        FSharpValueOption<Actions.View>.ValueNone),
                    Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
                // ProfileFormNoActionsPanel receives the prebuilt empty writer. The reader
                // therefore has the same environment and writer types as the picked-view branch,
                // although this branch does not depend on a chosen Actions.View.
                optionalViewInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpValueOption<Actions.View>>(
                    new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                            FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                        new ProfileFormNoActionsPanel<d, e, f, a, c, b>(emptyWriter)));
            }

            // OptionalActionReaderThenProfileForm takes valueViewInfo, dgs and the optional-view
            // ViewInfo. It serves as the reader for a result that nests the identity outcome,
            // Identified OkView or ErrorView, inside the outer ViewError result.
            var viewInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
                    new OptionalActionReaderThenProfileForm<d, e, f, a, c, b>(valueViewInfo, dgs, optionalViewInfo.ViewInfo)));
            // The combined reader is invoked with the environment field. Its Writer is returned as
            // is, so the output and result come only from the readers built above for this
            // location.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }
}
