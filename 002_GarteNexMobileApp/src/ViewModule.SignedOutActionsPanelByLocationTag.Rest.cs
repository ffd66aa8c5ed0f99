/*
 * Pairs a signed-out screen's captured values with a step that first runs an optional
 * actions-panel reader, then records the picked action and shows the signed-out view.
 * OptionalPanelThenRecordPickedAction keeps the ViewInfo, builder and reader. On Invoke it runs
 * the reader and passes the optional Actions.View, together with the same environment, to a new
 * RecordPickedActionThenSignedOut. The result nests two outcomes: the outer FSharpResult carries a
 * ViewError, and the inner one holds either an identified OkView or an ErrorView.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutScreenAtLocationByActionsTag<d, e, f, a, b, c>
    {
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        public ViewInfo.Builder dbj;
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// The builder argument is stored under the field dbj.
        /// </summary>
        internal SignedOutScreenAtLocationByActionsTag(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.valueViewInfo = valueViewInfo;
            dbj = builder;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the reader of the optional action, writes the action and shows the signed-out view.
    /// </summary>
    [Serializable]
    internal sealed class OptionalPanelThenRecordPickedAction<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Handed on unchanged, with builder, to each RecordPickedActionThenSignedOut this step
        /// creates.
        /// </summary>
        public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        public ViewInfo.Builder builder;
        /// <summary>
        /// Reader whose success value is an optional Actions.View, so a missing panel can arrive as
        /// ValueNone rather than as a ViewError.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        internal OptionalPanelThenRecordPickedAction(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// The same environment goes to the reader and, captured in the lambda, to
        /// RecordPickedActionThenSignedOut, so both see one State and Location. A new
        /// RecordPickedActionThenSignedOut is built on every call because it holds that
        /// environment; reusing one across calls would show an earlier environment.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), action => new RecordPickedActionThenSignedOut<d, e, f, a, b, c>(valueViewInfo, builder, environment).Invoke(action));
    }
}
