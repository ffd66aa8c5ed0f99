/*
 * Defines a serializable function object that F# code can call as a function from an optional
 * Actions.View to a Writer. The Writer accumulates ViewOutput entries alongside a nested Result:
 * the inner Result separates an identified OkView from an ErrorView, and the outer one carries a
 * ViewError. Its constructor captures a view info, a builder and a view environment in public
 * fields, so every call to the function works with the same three values.
 */
namespace GarteNex.Mobile.App;

using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

public static partial class ViewModule 
{
    [Serializable]
    internal sealed partial class ValueViewClosure : FSharpFunc<FSharpValueOption<Actions.View>,
            Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
        /// <summary>
        /// View info for WhenProfileNotFilled.View; its environment, output and error types match
        /// those in this function's own signature.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
            ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
            WhenProfileNotFilled.View> valueViewInfo;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;

        /// <summary>
        /// Environment typed over the app State, Location, the authenticated identity and a
        /// DateTimeOffset, held for the life of the closure.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ValueViewClosure(
            ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>,
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>,
                WhenProfileNotFilled.View> valueViewInfo,
            ViewInfo.Builder builder,
            ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
        {
            // Arguments are stored as given, with no null checks.
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }
    }
}
