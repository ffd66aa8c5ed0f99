/*
 * Links an optional actions-panel reader to the step that records the panel and shows the
 * signed-out view at a Location. RecordPanelThenSignedOutForLocationView holds the ViewInfo, the
 * builder dhb and the environment. The Invoke of OptionalPanelThenSignedOutForLocationView builds
 * one of these on each call, with the current environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RecordPanelThenSignedOutForLocationView<d, e, f, a, c, b>
    {
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;

        public ViewInfo.Builder dhb;

        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;
    }

    /// <summary>
    /// Runs the optional actions panel, then the signed-out view with it (RecordPanelThenSignedOutForLocationView).
    /// </summary>
    internal sealed partial class OptionalPanelThenSignedOutForLocationView<d, e, f, a, c, b>
    {
        /// <summary>
        /// The reader's value, the optional panel, goes straight to the new step's Invoke; the
        /// environment is captured in the lambda, so both steps run against the same one.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), actions => new RecordPanelThenSignedOutForLocationView<d, e, f, a, c, b>(valueViewInfo, dhc, environment).Invoke(actions));
    }
}
