/*
 * Lets a signed-out view be used where an authentication view is expected, by reporting its
 * outcome as an error result instead of a signed-in identity. AppDeferredSignedOutScreenAsError,
 * when invoked, takes the stored signed-out view info's reader and wraps it in
 * NotAuthenticatedAsErrorReader. It then puts that inside an AuthenticationViewInfo and runs it
 * against its stored environment. The other two classes only hold captured values: the signed-out
 * view info, a builder, and either a unit-result reader or an environment, each set once through
 * the constructor.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

using AppEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
using AppWriter = Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>;
using AppReader = Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>;
using UnitReader = Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>;
using NotAuthenticatedViewInfo = ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View>;
using AuthenticationViewInfo = ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>;

public static partial class ViewModule
{
    internal sealed partial class AppDeferredSignedOutScreenAsError : FSharpFunc<Unit, AppWriter>
    {
        /// <summary>
        /// The unit argument is ignored; it only delays building and running the view until the
        /// function is called.
        /// </summary>
        public override AppWriter Invoke(Unit a)
        {
            // The stored signed-out view's reader, whose result is a WhenNotAuthenticated.View
            // rather than an authentication result.
            var reader = valueViewInfo.ViewInfo;

            // Wrapping the signed-out reader in NotAuthenticatedAsErrorReader is what changes its
            // result type into the signed-in identity, error view or rendering-problem result
            // expected by AuthenticationViewInfo.
            var viewInfo = new AuthenticationViewInfo(new AppReader(new NotAuthenticatedAsErrorReader(reader)));

            // Running the wrapped reader with the stored environment gives the writer that carries
            // both the view output and the nested result.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    internal sealed partial class AppRecordedActionStepThenSignedOutAsError : FSharpFunc<AppEnvironment, AppWriter>
    {
        public NotAuthenticatedViewInfo valueViewInfo;

        public ViewInfo.Builder builder;

        /// <summary>
        /// Reader whose success result is Unit, so it contributes only output and possible view
        /// errors.
        /// </summary>
        public UnitReader reader;

        /// <summary>
        /// Each argument is stored as given, with no checks for null.
        /// </summary>
        internal AppRecordedActionStepThenSignedOutAsError(NotAuthenticatedViewInfo valueViewInfo, ViewInfo.Builder builder, UnitReader reader)
        {
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }
    }

    internal sealed partial class AppRecordActionThenSignedOutView : FSharpFunc<FSharpValueOption<Actions.View>, AppWriter>
    {
        public NotAuthenticatedViewInfo valueViewInfo;

        /// <summary>
        /// Holds the builder passed to the constructor, kept under the name dij.
        /// </summary>
        public ViewInfo.Builder dij;

        /// <summary>
        /// Environment captured at construction, for use when the function is later invoked with an
        /// optional action view.
        /// </summary>
        public AppEnvironment environment;

        internal AppRecordActionThenSignedOutView(NotAuthenticatedViewInfo valueViewInfo, ViewInfo.Builder builder, AppEnvironment environment)
        {
            this.valueViewInfo = valueViewInfo;
            dij = builder;
            this.environment = environment;
        }
    }
}
