/*
 * Builds the screen shown when the identity isn't authenticated.
 * LocationViewClosureForNotAuthenticated turns a location into a reader that runs
 * TermsOrLanguageOfLocation for it. It hands that reader, with valueViewInfo and builder, to
 * EnvironmentViewClosure, and runs that with its captured environment. EnvironmentViewClosure runs
 * the reader, then passes the optional actions view to ErrorScreen with
 * ErrorView.NewWhenNotAuthenticated.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// The sign-in screen at a location: the location's terms or language panel, then the sign-in
    /// view (EnvironmentViewClosure), in the captured environment.
    /// </summary>
    internal sealed partial class LocationViewClosureForNotAuthenticated
    {
        /// <summary>
        /// FromConverter wraps the lambda as an FSharpFunc so it fits the Reader. The lambda's
        /// environment is its own parameter, the one the reader is invoked with, while the trailing
        /// Invoke(environment) uses the captured field.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(Location location) =>
            new EnvironmentViewClosure(valueViewInfo, builder,
                new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
                    FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>.FromConverter(
                        environment => TermsOrLanguageOfLocation<Identity, Unit, Location, MVOption<Never>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>(location, environment)))).Invoke(environment);
    }

    /// <summary>
    /// Runs the actions step, writes its panel, then the sign-in view as the inner error.
    /// </summary>
    internal sealed partial class EnvironmentViewClosure
    {
        /// <summary>
        /// ErrorView.NewWhenNotAuthenticated is passed as a function, not called. The same
        /// environment goes to ErrorScreen, so the actions panel and the error screen see one
        /// state.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
            Then(reader.Reader.Invoke(environment), actions => ErrorScreen(actions, valueViewInfo, environment, ErrorView.NewWhenNotAuthenticated));
    }
}
