/*
 * Holds what a signed-out screen step at a Location keeps for later: the ViewInfo for the
 * not-authenticated view, the builder dar, and the environment in which the step runs.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationByActionsCase<d, e, f, a, b, c>
    {
        /// <summary>
        /// Describes the WhenNotAuthenticated.View part of the screen, with the same environment,
        /// output and error types as the steps that use it.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        public ViewInfo.Builder dar;
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal SignedOutScreenAtLocationByActionsCase(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder dar, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.dar = dar;
            this.environment = environment;
        }
    }
}
