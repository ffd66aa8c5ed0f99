/*
 * Builds the F# function objects that a reader/writer view pipeline uses to work out the status of
 * the verify command for a mobile user session. The environment-driven readers hand back a Writer
 * pairing a Result with a ViewOutput. MapToStatus runs a session reader and, on success, swaps the
 * session for a fixed status through ConstantVerifyStatus, while errors and the written output
 * pass through as they are. The numbered ReturnStatusWriter classes lift an already built Writer
 * into a reader that ignores its environment. Every class keeps its captured values in public
 * fields set once by its constructor.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using VerifyRequest = GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request;
using VerifyResponse = GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,
    GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using VerifyStatus = GarteNex.Platform.Mvu.CommandStatus<
    GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>;
using VerifyState = GarteNex.Platform.Mvu.CommandState<
    GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string,
    GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ReadSessionState<T0, T1, T2, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VersionedSession, ViewErr>>>
        {
            /// <summary>
            /// Version value captured next to the reader and set only by the constructor.
            /// </summary>
            public Int64Version expectedVersion;

            /// <summary>
            /// Yields a Writer whose Ok value is a tuple of an EntityInfo keyed by string and
            /// holding the versioned session, plus a ViewOutput; the class's own function type
            /// instead yields just a Result of the versioned session.
            /// </summary>
            public Reader<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<(EntityInfo<string, VersionedSession>,
                            ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>),
                        ViewErr>>> reader;

            /// <summary>
            /// Both arguments are stored as given, with no validation or copying.
            /// </summary>
            internal ReadSessionState(
                Int64Version expectedVersion,
                Reader<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                    Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                        FSharpResult<(EntityInfo<string, VersionedSession>,
                                ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>),
                            ViewErr>>> reader)
            {
                this.expectedVersion = expectedVersion;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Constant function from a versioned session to a verify status; it lets ResultModule.Map
        /// swap a successful session for a status chosen in advance.
        /// </summary>
        [Serializable]
        internal sealed class ConstantVerifyStatus : FSharpFunc<VersionedSession, VerifyStatus>
        {
            /// <summary>
            /// Returned on every call, whatever session is passed in.
            /// </summary>
            public VerifyStatus status;

            internal ConstantVerifyStatus(VerifyStatus status)
            {
                this.status = status;
            }

            /// <summary>
            /// The argument is ignored, so two different sessions give the same status instance.
            /// </summary>
            public override VerifyStatus Invoke(VersionedSession _arg1)
            {
                return status;
            }
        }

        /// <summary>
        /// Reader that checks the session can be read and then reports a fixed status instead of
        /// the session itself.
        /// </summary>
        [Serializable]
        internal sealed class MapToStatus<T0, T1, T2, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, ViewErr>>>
        {
            /// <summary>
            /// Status placed in the Ok branch when the session reader succeeds.
            /// </summary>
            public VerifyStatus status;

            /// <summary>
            /// Runs first on each Invoke; its ViewErr, if any, becomes the result error unchanged.
            /// </summary>
            public Reader<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VersionedSession, ViewErr>>> sessionReader;

            internal MapToStatus(
                VerifyStatus status,
                Reader<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                    Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                        FSharpResult<VersionedSession, ViewErr>>> sessionReader)
            {
                this.status = status;
                this.sessionReader = sessionReader;
            }

            /// <summary>
            /// Its error type is fixed to ViewErr because the session reader's error passes
            /// straight through.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, ViewErr>>
                Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> environment)
            {
                // The environment is handed on as it is, so whatever the session reader logs ends
                // up in this result too.
                var written = sessionReader.Reader.Invoke(environment);

                // The Writer constructor takes the result value first and the output second.
                // Result.map leaves Error untouched: Ok(session) with output O becomes Ok(status)
                // with O, and Error(e) with O stays Error(e) with O, so the written output
                // survives even on failure.
                return new Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, ViewErr>>(
                    ResultModule.Map<VersionedSession, VerifyStatus, ViewErr>(
                        new ConstantVerifyStatus(status),
                        written.Value),
                    written.Output);
            }
        }

        /// <summary>
        /// Constant reader over any error type TError: it hands back the Writer captured at
        /// construction and never looks at the environment.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStatusWriter1<T0, T1, T2, TError, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>>
        {
            /// <summary>
            /// Prebuilt Writer returned on every Invoke; it is never rebuilt or changed.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                FSharpResult<VerifyStatus, TError>> writer;

            internal ReturnStatusWriter1(
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>
                Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> _arg1)
            {
                // The same instance comes back on every call, so any output it carries is repeated
                // if the reader runs more than once.
                return writer;
            }
        }

        /// <summary>
        /// Same behaviour as ReturnStatusWriter1: environment ignored, stored Writer returned.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStatusWriter2<T0, T1, T2, TError, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>>
        {
            public Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                FSharpResult<VerifyStatus, TError>> writer;

            internal ReturnStatusWriter2(
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>
                Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> _arg1)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed partial class CommandStateStatus<T0, T1, T2, TError, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>>
        {
            /// <summary>
            /// Verify command state captured for this closure; its type fixes the request, a string
            /// second argument and the response types.
            /// </summary>
            public VerifyState commandState;

            /// <summary>
            /// Its error type is pinned to ViewErr, while the class's own function type is generic
            /// in TError.
            /// </summary>
            public Reader<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, ViewErr>>> reader;

            /// <summary>
            /// Both arguments are stored as given.
            /// </summary>
            internal CommandStateStatus(
                VerifyState commandState,
                Reader<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                    Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                        FSharpResult<VerifyStatus, ViewErr>>> reader)
            {
                this.commandState = commandState;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Same constant-reader pattern as the other numbered ReturnStatusWriter classes.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStatusWriter3<T0, T1, T2, TError, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>>
        {
            public Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                FSharpResult<VerifyStatus, TError>> writer;

            internal ReturnStatusWriter3(
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>
                Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> _arg1)
            {
                return writer;
            }
        }

        /// <summary>
        /// Same constant-reader pattern again; the stored Writer is returned for any environment.
        /// </summary>
        [Serializable]
        internal sealed class ReturnStatusWriter4<T0, T1, T2, TError, T3, T4, T5>
            : FSharpFunc<ViewEnvironment<AppState, T0, Identity, T1, T2>,
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>>
        {
            public Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                FSharpResult<VerifyStatus, TError>> writer;

            internal ReturnStatusWriter4(
                Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, T3, AppViewOutputValue<T4, T5>>,
                    FSharpResult<VerifyStatus, TError>>
                Invoke(ViewEnvironment<AppState, T0, Identity, T1, T2> _arg1)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed partial class VerifyStatusOfCommand<a, b, c, g, d, e, f>
            : FSharpFunc<Unit,
                ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>,
                    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus>>
        {
            /// <summary>
            /// Key of the mobile user session this status is computed for.
            /// </summary>
            public SessionKey session;

            /// <summary>
            /// Value option holding the verify command state; it may be ValueNone, so anything
            /// reading it must handle the empty case.
            /// </summary>
            public FSharpValueOption<VerifyState> commandStateOption;

            /// <summary>
            /// Both values are stored as given; no check is made on the key or the option.
            /// </summary>
            internal VerifyStatusOfCommand(SessionKey session, FSharpValueOption<VerifyState> commandStateOption)
            {
                this.session = session;
                this.commandStateOption = commandStateOption;
            }
        }
    }
}
