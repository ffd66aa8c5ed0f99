/*
 * Generic carriers for the signed-out path. ValueViewInfoAtLocation keeps the signed-out view
 * info, a view-info builder and one environment together. OptionalActionThenSignedOutView is an F#
 * function from the environment. It runs a reader that may give an actions view, then hands that
 * value to a fresh RecordPickedActionThenSignedOut built from the same view info, builder and
 * environment. Both classes are marked Serializable.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class ValueViewInfoAtLocation<D, E, F, A, B, C>
    {
        /// <summary>
        /// View info whose view type is WhenNotAuthenticated.View, typed to the same environment,
        /// output and error as the class's generic parameters.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>, WhenNotAuthenticated.View> valueViewInfo;

        public ViewInfo.Builder viewInfoBuilder;

        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>> environment;

        /// <summary>
        /// Stores all three values as given; nothing is checked.
        /// </summary>
        internal ValueViewInfoAtLocation(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder viewInfoBuilder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.viewInfoBuilder = viewInfoBuilder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the optional screen reader, then writes the screen and runs the signed-out view (RecordPickedActionThenSignedOut).
    /// </summary>
    [Serializable]
    internal sealed class OptionalActionThenSignedOutView<D, E, F, A, B, C> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, Writer<ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>>
    {
        /// <summary>
        /// The same kind of view info as in ValueViewInfoAtLocation, passed unchanged to each
        /// RecordPickedActionThenSignedOut this function creates.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>, WhenNotAuthenticated.View> valueViewInfo;

        public ViewInfo.Builder builder;

        /// <summary>
        /// Reader whose Ok value is an optional Actions.View; a ValueNone is still an Ok value and
        /// reaches the next step as such.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, Writer<ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>> reader;

        /// <summary>
        /// Stores the three values as given; no environment is kept here, because one arrives with
        /// each Invoke.
        /// </summary>
        internal OptionalActionThenSignedOutView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>>, Writer<ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// This call's environment, not a stored one, goes into both the reader and the new
        /// RecordPickedActionThenSignedOut, so the two steps see the same environment.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<A>> environment) =>
            Then(reader.Reader.Invoke(environment), action => new RecordPickedActionThenSignedOut<D, E, F, A, B, C>(valueViewInfo, builder, environment).Invoke(action));
    }
}
