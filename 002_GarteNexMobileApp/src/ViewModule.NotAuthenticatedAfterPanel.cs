/*
 * Turns a view built for the not-authenticated case into one that yields the authenticated result
 * type, by passing its reader through SignedOutViewAsErrorViewReader and running the wrapped
 * reader against a view environment. Three function objects take part. One runs that conversion
 * when given Unit. One holds a panel reader whose success value is Unit, together with the
 * not-authenticated view info and a builder. One holds the same view info and builder plus an
 * environment, and accepts an optional view action. Each keeps its inputs in public fields set by
 * its constructor, and each produces a Writer of view output paired with a nested FSharpResult
 * whose outer error is a ViewError.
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
        internal sealed partial class SignedOutErrorViewAfterPanel : FSharpFunc<Unit, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// The Unit argument is never read, so the result depends only on the valueViewInfo and
            /// environment fields. Each call builds the wrapping reader anew and runs it against
            /// that same environment.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(Unit a)
            {
                // Only the reader is taken from the not-authenticated view info. Its own ViewInfo
                // wrapper is not passed on to SignedOutViewAsErrorViewReader.
                var whenNotAuthenticatedReader = valueViewInfo.ViewInfo;
                // The new ViewInfo changes only the success type, to an FSharpResult of Identified
                // AuthenticatedIdentity OkView or ErrorView. Its environment, output and error
                // types stay those of the not-authenticated view, so the wrapped reader works over
                // the same types as the view it wraps.
                var authenticatedViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                    new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>(
                        new ViewModule.SignedOutViewAsErrorViewReader(whenNotAuthenticatedReader)));
                // The ViewInfo is built and then unwrapped at once to reach its Reader. Invoking
                // that reader with the environment field gives the Writer this method returns, so
                // nothing is put off past this call.
                return authenticatedViewInfo.ViewInfo.Reader.Invoke(environment);
            }
        }

        /// <summary>
        /// PanelThenSignedOutErrorView keeps a reader whose success value is Unit. That step can only pass, or fail with a
        /// ViewError, alongside its writer output.
        /// </summary>
        [Serializable]
        internal sealed partial class PanelThenSignedOutErrorView : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// View info for the not-authenticated case. Its success value is
            /// WhenNotAuthenticated.View, not the authenticated result that this function returns.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo;
            /// <summary>
            /// Builder passed in as the constructor's a argument.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            /// <summary>
            /// Reader for the panel step. Its Writer carries the same view output type as this
            /// function's result, but on success its result holds Unit rather than the
            /// authenticated view.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

            /// <summary>
            /// Each argument is stored as given, and none is checked for null here.
            /// </summary>
            [DebuggerNonUserCodeAttribute]
            internal PanelThenSignedOutErrorView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder a, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                // The parameter a is stored in the field named builder.
                builder = a;
                this.reader = reader;
            }
        }

        [Serializable]
        internal sealed partial class OptionalPanelThenSignedOutErrorView : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// OptionalPanelThenSignedOutErrorView is invoked with an optional view action, so ValueNone is an expected input as
            /// well as ValueSome.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// Builder passed in as the constructor's a argument and kept under the name dis.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder dis;

            /// <summary>
            /// Environment fixed when the object is built. The optional view action given to this
            /// function is its only per-call input, so every call pairs that action with this
            /// stored environment.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

            /// <summary>
            /// Takes the same view info and builder as PanelThenSignedOutErrorView, but an
            /// environment in place of the panel reader.
            /// </summary>
            [DebuggerNonUserCodeAttribute]
            internal OptionalPanelThenSignedOutErrorView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder a, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
            {
                this.valueViewInfo = valueViewInfo;
                dis = a;
                this.environment = environment;
            }
        }
    }
}
