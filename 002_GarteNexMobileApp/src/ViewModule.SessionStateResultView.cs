/*
 * Turns a versioned mobile user session state into an authenticated identity result by chaining
 * view steps over one shared view environment. SessionStateView is a function from the session
 * state. When invoked, it links an environment-value step, then a notification-token step that
 * takes the session key and state, then an AuthenticatedResultView built from the builder, the
 * state and the token step's reader. It then runs this chain against the environment it captured
 * at construction. Each step is a Reader over the view environment that yields a Writer of view
 * output around a Result, and every Result uses the same ViewError error type.
 * SessionStateResultView holds a builder, a session key and a reader whose Result carries the
 * session state.
 */
using System;
using System.Diagnostics;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App
{
    using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
    using IdentityResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;
    using UnitStatusView = GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>;
    using TextStatusView = GarteNex.Platform.Mvu.EntityStatusView<string>;

    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class AuthenticatedResultView<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<IdentityResult, ViewError<UnitStatusView, TextStatusView, d, e, f>>>>
        {
            /// <summary>
            /// View-info builder handed in by SessionStateView from its own builder field. Like
            /// every field in these classes, it is hidden from the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// The session state that the identity result is built from. SessionStateView passes in
            /// the exact state it was invoked with.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SessionState sessionVersionedState;

            /// <summary>
            /// Upstream step whose successful result is only Unit. In SessionStateView, this is the
            /// reader of the notification-token step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<UnitStatusView, TextStatusView, d, e, f>>>> reader;

            /// <summary>
            /// Stores its three arguments as given, with no checks, so null values are kept
            /// unchanged.
            /// </summary>
            [DebuggerNonUserCode]
            internal AuthenticatedResultView(ViewInfo.Builder builder, SessionState sessionVersionedState, Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<UnitStatusView, TextStatusView, d, e, f>>>> reader)
            {
                this.builder = builder;
                this.sessionVersionedState = sessionVersionedState;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Function from a session state to the identity-result writer. The builder, session key
        /// and environment are fixed at construction and reused on every call.
        /// </summary>
        [Serializable]
        internal sealed class SessionStateView<d, e, f, a, c, b> : FSharpFunc<SessionState, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<IdentityResult, ViewError<UnitStatusView, TextStatusView, d, e, f>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Key of the mobile user session. It is passed to the notification-token step together
            /// with the invoked state.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Shared.MobileUserSession.Key session;

            /// <summary>
            /// Root view environment. Invoke supplies it only in its final call, so every step in
            /// the chain reads this same environment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment;

            [DebuggerNonUserCode]
            internal SessionStateView(ViewInfo.Builder builder, GarteNex.Shared.MobileUserSession.Key session, ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment)
            {
                this.builder = builder;
                this.session = session;
                this.environment = environment;
            }

            /// <summary>
            /// Builds three steps, each wrapping the previous step's reader: environment value,
            /// then notification token, then authenticated result. It then runs the last one with
            /// the stored environment and returns that Writer as is.
            /// </summary>
            public override Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<IdentityResult, ViewError<UnitStatusView, TextStatusView, d, e, f>>> Invoke(SessionState sessionState)
            {
                // The token step receives the static ViewInfoBuilder.viewInfo rather than the
                // builder field. Only AuthenticatedResultView gets the field.
                ViewInfo.Builder viewInfoBuilder = ViewInfoBuilder.viewInfo;

                // Reader that produces the app environment value from the root environment through
                // EnvironmentValueOfRootEnvironment<a>.dah.
                Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.AppViewEnvironmentValue<a>> environmentValueReader =
                    new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.AppViewEnvironmentValue<a>>(ViewModule.EnvironmentValueOfRootEnvironment<a>.dah);

                // Lifts the plain environment reader into a view step whose Result carries the
                // environment value, so it has the same Reader-of-Writer-of-Result shape as the
                // other steps.
                ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<UnitStatusView, TextStatusView, d, e, f>, Shared.AppViewEnvironmentValue<a>> environmentView =
                    new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<UnitStatusView, TextStatusView, d, e, f>, Shared.AppViewEnvironmentValue<a>>(
                        new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.AppViewEnvironmentValue<a>, ViewError<UnitStatusView, TextStatusView, d, e, f>>>>(
                            new ViewModule.EnvironmentValueReaderAsViewStep<d, e, f, a, b, c>(environmentValueReader)));

                // Only the underlying reader is kept, because the token step takes that reader as
                // its input.
                Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.AppViewEnvironmentValue<a>, ViewError<UnitStatusView, TextStatusView, d, e, f>>>> environmentReader = environmentView.ViewInfo;

                // Token step built from the session key, the invoked state, the static builder and
                // the environment-value reader. Its success value is Unit.
                ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<UnitStatusView, TextStatusView, d, e, f>, Unit> sessionView =
                    new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<UnitStatusView, TextStatusView, d, e, f>, Unit>(
                        new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<UnitStatusView, TextStatusView, d, e, f>>>>(
                            new ViewModule.NotificationTokenStepAfterEnvironmentValue<d, e, f, a, b, c>(session, sessionState, viewInfoBuilder, environmentReader)));

                // Unwraps the token step so it can be stored in AuthenticatedResultView's reader
                // field.
                Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<UnitStatusView, TextStatusView, d, e, f>>>> sessionReader = sessionView.ViewInfo;

                // Final step, whose success value is the identity result. It combines the builder
                // field, the invoked state and the token step's reader.
                ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<UnitStatusView, TextStatusView, d, e, f>, IdentityResult> resultView =
                    new ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, ViewError<UnitStatusView, TextStatusView, d, e, f>, IdentityResult>(
                        new Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<IdentityResult, ViewError<UnitStatusView, TextStatusView, d, e, f>>>>(
                            new ViewModule.AuthenticatedResultView<d, e, f, a, c, b>(builder, sessionState, sessionReader)));

                // Reader for the whole chain. Nothing is given an environment before the next
                // line.
                Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<IdentityResult, ViewError<UnitStatusView, TextStatusView, d, e, f>>>> resultReader = resultView.ViewInfo;
                // Runs the chain once with the captured environment. Errors from any step come
                // back inside the Writer's Result, not as a separate value.
                return resultReader.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class SessionStateResultView<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<IdentityResult, ViewError<UnitStatusView, TextStatusView, d, e, f>>>>
        {
            /// <summary>
            /// View-info builder kept with the session key, of the same type that SessionStateView
            /// stores.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Key of the mobile user session, the same type SessionStateView passes to its
            /// notification-token step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Shared.MobileUserSession.Key session;

            /// <summary>
            /// Step over the view environment whose Result carries the versioned session state,
            /// which is SessionStateView's input type, or a ViewError of the same shape used
            /// throughout.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<SessionState, ViewError<UnitStatusView, TextStatusView, d, e, f>>>> reader;
        }
    }
}
