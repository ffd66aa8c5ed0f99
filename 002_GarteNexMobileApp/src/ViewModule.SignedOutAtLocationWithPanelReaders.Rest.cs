/*
 * Gives two ways to supply an optional actions panel for a signed-out screen at a Location.
 * ActionsPanelAsSomeForLocationView runs a reader whose success is a panel and marks that panel as
 * present. ConstantOptionalPanelForLocationView gives back a writer fixed when it is built. Both
 * have the same FSharpFunc type, so either can fill a place that expects an optional panel.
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
    /// Runs the actions panel of the location and gives it as ValueSome.
    /// </summary>
    [Serializable]
    internal class ActionsPanelAsSomeForLocationView<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Panel reader over an environment with a plain Identity; its success value is a
        /// non-optional Actions.View.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

        internal ActionsPanelAsSomeForLocationView(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) => this.ma = ma;

        /// <summary>
        /// Runs ma once in the given environment and passes its writer to SomeActions, which turns
        /// the success value into FSharpValueOption&lt;Actions.View&gt;; the output and error types
        /// stay the same.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            SomeActions(ma.Reader.Invoke(environment));
    }

    /// <summary>
    /// A step that writes the same optional actions panel and output in every environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantOptionalPanelForLocationView<d, e, f, a, c, b>(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> written) : ConstantStep<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(written);
}
