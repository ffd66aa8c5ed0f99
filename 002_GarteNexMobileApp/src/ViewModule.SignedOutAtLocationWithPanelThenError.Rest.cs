/*
 * Builds the pieces of a signed-out screen at a Location that ends with the not-authenticated view
 * as its error view. SignedOutScreenAtLocationForLocationReader keeps the ViewInfo, the builder
 * deh and the environment. ActionsPanelAsSome and ConstantOptionalActionsPanel are sealed forms of
 * the present-panel step and the fixed-panel step. OptionalPanelThenSignedOutAsError chains three
 * things in order: the panel reader, writing the optional panel, and the not-authenticated view.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationForLocationReader<d, e, f, a, c, b>
    {
        /// <summary>
        /// ViewInfo for the WhenNotAuthenticated.View, carried along to the steps that show it.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        public ViewInfo.Builder deh;
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal SignedOutScreenAtLocationForLocationReader(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder deh, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.deh = deh;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the actions panel reader and gives its panel as present (ActionsPanelAsSomeForLocationView).
    /// </summary>
    internal sealed class ActionsPanelAsSome<d, e, f, a, c, b>(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) : ActionsPanelAsSomeForLocationView<d, e, f, a, c, b>(ma);

    /// <summary>
    /// A step that gives the same optional panel and output in every environment.
    /// </summary>
    internal sealed class ConstantOptionalActionsPanel<d, e, f, a, c, b>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written) : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);

    /// <summary>
    /// Runs the optional actions panel reader, writes the panel, then gives the not-signed-in
    /// view as the app's error view.
    /// </summary>
    internal sealed class OptionalPanelThenSignedOutAsError<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Passed unchanged, with builder, to a new NotAuthenticatedViewThunk on every Invoke.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        /// <summary>
        /// The ViewInfo.Builder given to NotAuthenticatedViewThunk together with valueViewInfo.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Reader for the optional panel; a ValueNone success still reaches WriteOptionalActions,
        /// which receives the whole option, not just a present panel.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal OptionalPanelThenSignedOutAsError(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// Runs the reader in the environment, passes its optional panel to WriteOptionalActions,
        /// and ignores that step's value. Only then is NotAuthenticatedViewThunk built with the
        /// same environment and invoked with null, which is how F# passes unit. The nesting of the
        /// two Then calls fixes the order: panel reader, then panel write, then the view.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), view =>
                Then(WriteOptionalActions<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(view), _ => new NotAuthenticatedViewThunk<d, e, f, a, c, b>(valueViewInfo, builder, environment).Invoke(null)));
    }
}
