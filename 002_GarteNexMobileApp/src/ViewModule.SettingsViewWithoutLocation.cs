/*
 * Adapts settings views so they fit the app-wide actions view pipeline. One closure runs a
 * settings view reader and converts its successful Actions.Settings.View into an Actions.View
 * through SettingsToView. Another wraps a reader that expects no location and feeds it an
 * environment with the ActionsLocation stripped out. A third closure is a function of an
 * ActionsLocation that captures a ViewInfo builder together with the location-bearing environment.
 * The Writer output passes through the first two unchanged, so anything the inner view emitted
 * survives the conversion.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class MapSettingsViewForActionsLocation : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Runs the captured settings view against the same environment and changes only the
            /// type of its success value.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
            {
                // The inner Writer carries the narrower Actions.Settings.View result, while its
                // output type already matches the outer one.
                Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.Settings.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> settingsView = ma.Reader.Invoke(environment);
                // ResultModule.Map transforms only an Ok value, so a ViewError passes through
                // unchanged; Output is handed over as is, so what the settings view emitted
                // reaches the caller exactly as produced.
                return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(ResultModule.Map(Actions.ViewModule.SettingsToView.Instance, settingsView.Value), settingsView.Output);
            }
        }

        /// <summary>
        /// Lets a view written for no location run where the environment carries an
        /// ActionsLocation.
        /// </summary>
        [Serializable]
        internal sealed class WithoutLocation : FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Inner view typed for a unit location; Invoke calls its Reader.
            /// </summary>
            [DebuggerBrowsable((DebuggerBrowsableState)0)]
            public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WithoutLocation(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
            {
                this.reader = reader;
            }

            /// <summary>
            /// Rebuilds the environment rather than passing it through, because the inner reader's
            /// environment type differs only in its location parameter.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
            {
                // null is the runtime value of F# unit, so the inner view receives an empty
                // location; State, Identity, Now and Value are copied over, so only the location
                // is dropped.
                return reader.Reader.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
            }
        }

        [global::System.Serializable]
        internal sealed partial class ActionsLocationView : FSharpFunc<ActionsLocation, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            [DebuggerBrowsable((DebuggerBrowsableState)0)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Full environment, including its ActionsLocation, held from construction onward.
            /// </summary>
            [DebuggerBrowsable((DebuggerBrowsableState)0)]
            public ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

            /// <summary>
            /// Captures the builder and environment so the function can later be applied to an
            /// ActionsLocation without supplying them again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActionsLocationView(ViewInfo.Builder builder, ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
            {
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
