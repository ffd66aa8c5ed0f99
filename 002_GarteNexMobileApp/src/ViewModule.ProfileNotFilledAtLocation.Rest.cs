/*
 * Keeps the profile form's view info, a builder and an environment, set once by the constructor.
 * The step stays generic over the error slots d, e and f, the environment value a, and the output
 * types b and c.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ProfileFormWithPanelAtLocation<d, e, f, a, c, b>
    {
        /// <summary>
        /// Its value is the profile form view; the environment value and output types stay open
        /// here.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo;

        public ViewInfo.Builder dgs;

        /// <summary>
        /// The environment with Location that the form's reader is meant to be run in.
        /// </summary>
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        internal ProfileFormWithPanelAtLocation(ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            dgs = builder;
            this.environment = environment;
        }
    }
}
