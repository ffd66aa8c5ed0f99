/*
 * Derives the status of the refresh-verification-token command for the verification code entry
 * view. Each step is a function object that takes the view environment and returns a Writer, which
 * pairs accumulated view output with a Result. CommandStatusFromSession runs a session reader and,
 * on success, replaces the versioned session with a fixed status through ConstantCommandStatus,
 * keeping the reader's output. The ReturnWriter types ignore the environment and hand back a
 * writer built beforehand. The remaining types only hold values that their constructors store,
 * unchecked, in public fields.
 */
using System;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;
using RefreshCommandStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string>;
using RefreshCommandState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>;
using VersionedSessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using UnitViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ExpectedVersionReader<a, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<VersionedSessionState, UnitViewError>>>
        {
            /// <summary>
            /// Version given at construction, stored exactly as passed; nothing here compares it to
            /// the session's version. DebuggerBrowsable Never hides it from debugger variable
            /// windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Int64Version expectedVersion;

            /// <summary>
            /// Reader over the view environment whose writer carries either a pair or a view error.
            /// The pair holds the entity info for the versioned session state, keyed by string, and
            /// a ViewOutput.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<ValueTuple<GarteNex.Platform.Mvu.EntityInfo<string, VersionedSessionState>,
                      GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>, UnitViewError>>> reader;

            /// <summary>
            /// The debugger steps over this constructor because it is marked as non-user code; it
            /// only copies its two arguments.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExpectedVersionReader(GarteNex.Platform.Domain.Int64Version expectedVersion,
              GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<ValueTuple<GarteNex.Platform.Mvu.EntityInfo<string, VersionedSessionState>,
                      GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>, UnitViewError>>> reader)
            {
                // The version and the reader are kept side by side, so any step using this object
                // sees both as fixed for the object's lifetime unless a field is reassigned.
                this.expectedVersion = expectedVersion;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Function that ignores its argument and always returns the status captured at
        /// construction. CommandStatusFromSession passes it to ResultModule.Map, so a successful
        /// session read turns into this status. For example, with captured status S, an Ok result
        /// holding a session at version 5 becomes Ok S.
        /// </summary>
        [Serializable]
        internal sealed class ConstantCommandStatus : FSharpFunc<VersionedSessionState, RefreshCommandStatus>
        {
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public RefreshCommandStatus commandStatus;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConstantCommandStatus(RefreshCommandStatus commandStatus)
            {
                // The status is stored by reference, so every Invoke returns this same instance.
                this.commandStatus = commandStatus;
            }

            /// <summary>
            /// The versioned session argument is never read; the result depends only on the
            /// captured field.
            /// </summary>
            public override RefreshCommandStatus Invoke(VersionedSessionState _arg1)
            {
                // No null check: if the captured status is null, null is what Map places in the Ok
                // case.
                return this.commandStatus;
            }
        }

        /// <summary>
        /// Turns a reader of the versioned session into a reader of the command status, keeping
        /// error and output unchanged. The error type stays fixed to the unit-valued ViewError, as
        /// in the session reader it wraps.
        /// </summary>
        [Serializable]
        internal sealed class CommandStatusFromSession<a, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, UnitViewError>>>
        {
            /// <summary>
            /// Status reported whenever the session reader succeeds; the session's contents never
            /// affect it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public RefreshCommandStatus commandStatus;

            /// <summary>
            /// Reader that yields the versioned session or a view error, together with the view
            /// output it produced.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<VersionedSessionState, UnitViewError>>> sessionReader;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommandStatusFromSession(RefreshCommandStatus commandStatus,
              GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<VersionedSessionState, UnitViewError>>> sessionReader)
            {
                this.commandStatus = commandStatus;
                this.sessionReader = sessionReader;
            }

            /// <summary>
            /// Runs the wrapped reader once with the same environment, then rebuilds the writer
            /// with a mapped value and the original output.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, UnitViewError>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> environment)
            {
                // The environment is passed through untouched, so whatever the session reader
                // reads is exactly what this step sees.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<VersionedSessionState, UnitViewError>> sessionWriter = this.sessionReader.Reader.Invoke(environment);
                // Map leaves Error values alone: Error err stays Error err, while Ok session
                // becomes Ok commandStatus. The Output is copied unchanged in both cases, so view
                // output the reader gathered is never dropped, even on failure.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<RefreshCommandStatus, UnitViewError>>(
                    ResultModule.Map<VersionedSessionState, RefreshCommandStatus, UnitViewError>(
                      new ConstantCommandStatus(this.commandStatus), sessionWriter.Value),
                    sessionWriter.Output);
            }
        }

        /// <summary>
        /// Constant reader: for any environment it returns the writer it was built with. Unlike
        /// CommandStatusFromSession, its error type is the generic g, so it can hold a ready-made
        /// result whose error is not a ViewError.
        /// </summary>
        [Serializable]
        internal sealed class ReturnWriter1<a, b, c, g, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer;

            /// <summary>
            /// Stores the prebuilt writer; no copy is made, so later calls all see this one value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnWriter1(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment argument is unused; the writer is not re-evaluated per call.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> _arg1)
            {
                return this.writer;
            }
        }

        /// <summary>
        /// Same shape and behaviour as ReturnWriter1: a constant reader returning a stored writer,
        /// generic over the error type g.
        /// </summary>
        [Serializable]
        internal sealed class ReturnWriter2<a, b, c, g, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer;

            /// <summary>
            /// Only records the writer; building the writer is left to whoever creates this object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnWriter2(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Returns the stored writer regardless of environment, so its output and result are
            /// identical on every call.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> _arg1)
            {
                return this.writer;
            }
        }

        [Serializable]
        internal sealed partial class CommandStateReader<a, b, c, g, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>>>
        {
            /// <summary>
            /// Captured state of the refresh command, whose request type is the refresh-token
            /// Request, whose errors are strings and whose response is the refresh-token Response.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public RefreshCommandState commandState;

            /// <summary>
            /// Reader producing the command status or a unit-valued ViewError, with view output;
            /// its error type differs from the generic g in this class's own result type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<RefreshCommandStatus, UnitViewError>>> reader;

            /// <summary>
            /// Pairs the command state with the status reader; both are stored as given, without
            /// checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommandStateReader(RefreshCommandState commandState,
              GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                  FSharpResult<RefreshCommandStatus, UnitViewError>>> reader)
            {
                this.commandState = commandState;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Another constant reader identical in behaviour to ReturnWriter1 and ReturnWriter2: every
        /// Invoke returns the captured writer.
        /// </summary>
        [Serializable]
        internal sealed class ReturnWriter3<a, b, c, g, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer;

            /// <summary>
            /// Stores the writer reference unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnWriter3(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Ignores the environment; callers get the exact captured writer back.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> _arg1)
            {
                return this.writer;
            }
        }

        /// <summary>
        /// Fourth constant reader of the same shape, returning a stored writer with a status result
        /// generic in g.
        /// </summary>
        [Serializable]
        internal sealed class ReturnWriter4<a, b, c, g, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer;

            /// <summary>
            /// Captures the writer once; no validation is done here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnWriter4(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment parameter is unused, so the result cannot vary between views or
            /// calls.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
              FSharpResult<RefreshCommandStatus, g>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c> _arg1)
            {
                return this.writer;
            }
        }

        [Serializable]
        internal sealed partial class ViewInfoFactory<a, b, c, g, d, e, f> : FSharpFunc<Unit,
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.Identity, b, c>,
              GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, g,
              RefreshCommandStatus>>
        {
            /// <summary>
            /// Key of the mobile user session this factory was created for. Unlike the other fields
            /// in this document, it has no DebuggerBrowsable attribute and stays visible in the
            /// debugger.
            /// </summary>
            public GarteNex.Shared.MobileUserSession.Key session;

            /// <summary>
            /// ValueNone when no refresh command state was supplied, ValueSome with that state
            /// otherwise. Being a value option, it has no null case of its own to check.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
              global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpValueOption<RefreshCommandState> commandStateOption;

            /// <summary>
            /// Records the session key and the optional command state exactly as passed; the
            /// factory's result type is the view information built over the command status.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ViewInfoFactory(GarteNex.Shared.MobileUserSession.Key session, FSharpValueOption<RefreshCommandState> commandStateOption)
            {
                this.session = session;
                this.commandStateOption = commandStateOption;
            }
        }
    }
}
