/*
 * Defines an F# function value that takes a Location and returns a Writer pairing view output with
 * a nested result: an identified authenticated OkView, an ErrorView, or a view error. The
 * constructor stores view info, a ViewInfo builder and a view environment in public fields on the
 * object.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using System.Diagnostics;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class LocationView<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput> : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// The output and error type arguments here match the Writer output and the ViewError in
        /// the function's result, and the last type argument is WhenNotAuthenticated.View.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, WhenNotAuthenticated.View> valueViewInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Environment built over the app State, a Location, an Identity, a DateTimeOffset and the
        /// app-specific environment value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

        /// <summary>
        /// Stores all three arguments unchanged, with no validation, so a null argument is kept as
        /// null in its field.
        /// </summary>
        [DebuggerNonUserCode]
        internal LocationView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }
    }
}
