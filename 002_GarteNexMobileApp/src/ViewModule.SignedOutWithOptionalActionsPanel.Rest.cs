/*
 * Covers signed-out screens whose actions panel is optional and whose not-authenticated view ends
 * up as the error view. OptionalPanelThenSignedOutForValueViewClosure runs a panel reader and
 * hands the panel, with the current environment, to a new
 * RecordPanelThenSignedOutForValueViewClosure. That class holds the ViewInfo, the builder ddl and
 * the environment. RecordedPanelStepThenSignedOutAsError takes a reader whose success is only unit
 * and leaves all of the work to UnitViewReader.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RecordPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c>
    {
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;

        public ViewInfo.Builder ddl;

        /// <summary>
        /// The environment the panel was read in; the step needs it because its Invoke receives
        /// only the panel.
        /// </summary>
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;
    }

    /// <summary>
    /// Runs the reader of the optional action panel, then records it and shows the signed-out view
    /// (RecordPanelThenSignedOutForValueViewClosure).
    /// </summary>
    internal sealed partial class OptionalPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c>
    {
        /// <summary>
        /// The panel reader and the following step see the same environment, and a new closure is
        /// made on each call, so no environment carries over from one call to the next.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), view => new RecordPanelThenSignedOutForValueViewClosure<d, e, f, a, b, c>(valueViewInfo, ddm, environment).Invoke(view));
    }

    /// <summary>
    /// Runs the step that records the action panel, then the signed-out view, whose view becomes
    /// the ErrorView.WhenNotAuthenticated of the screen's result (the same step as UnitViewReader).
    /// </summary>
    [Serializable]
    internal sealed class RecordedPanelStepThenSignedOutAsError<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;

        public ViewInfo.Builder builder;

        /// <summary>
        /// Reader whose success value is unit, so it adds only written output or a ViewError.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal RecordedPanelStepThenSignedOutAsError(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// Builds a fresh UnitViewReader from the three fields on each call and runs it with the
        /// given environment; this class adds no steps of its own.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            new UnitViewReader<d, e, f, a, c, b>(valueViewInfo, builder, reader).Invoke(environment);
    }
}
