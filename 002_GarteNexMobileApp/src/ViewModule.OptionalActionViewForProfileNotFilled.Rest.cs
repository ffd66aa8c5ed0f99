/*
 * Holds what a step needs to put the profile form beside an optional actions panel: the form's
 * view info, a view builder and the environment, all given once to the constructor.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class OptionalActionViewForProfileNotFilled
    {
        /// <summary>
        /// A view info whose value is the profile form view. Its environment uses Location as the
        /// second type argument, unlike the Unit environments of the message list steps.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenProfileNotFilled.View> valueViewInfo;
        public ViewInfo.Builder viewBuilder;
        /// <summary>
        /// The environment the form's reader is meant to run against, fixed at construction rather
        /// than passed per call.
        /// </summary>
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

        internal OptionalActionViewForProfileNotFilled(ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenProfileNotFilled.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            viewBuilder = builder;
            this.environment = environment;
        }
    }
}
