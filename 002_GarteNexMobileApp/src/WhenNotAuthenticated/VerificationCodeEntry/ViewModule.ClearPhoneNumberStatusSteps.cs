/*
 * Builds, as F# function objects, the view steps that turn a mobile user session into the status
 * of a clear-phone-number command. Each step maps a view environment to a Writer that pairs
 * accumulated view output with a Result. StatusAfterSession runs a session reader and uses
 * ConstantStatus to replace a successful versioned session with a fixed status, keeping the
 * reader's written output. A failed read passes through unchanged. The ConstantWriter classes hand
 * back a prebuilt writer for any environment. The other classes capture values for their
 * invocations: an expected version, a command state, a session key and an optional command state.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.T.MobileUserSession;
using System;
using System.Collections.Immutable;
using Tag = GarteNex.Mobile.App.Shared.EntityTarget;
using SharedState = GarteNex.Mobile.App.Shared.State;
using SharedIdentity = GarteNex.Mobile.App.Shared.Identity;
using AppState = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using ClearStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>;
using ClearState = GarteNex.Platform.Mvu.CommandState<GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>;
using ViewFailure = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

public static partial class ViewModule
{
    internal sealed partial class SessionWithExpectedVersion<TArg1, TArg2, TArg3, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<VersionedSession, ViewFailure>>>
    {
        /// <summary>
        /// Version captured next to the reader. The class's function type yields a Result of
        /// VersionedSession, not the reader's entity-info pair.
        /// </summary>
        public Int64Version expectedVersion;

        /// <summary>
        /// On success this reader gives a pair: entity info keyed by string that wraps the
        /// versioned session, plus a view output. Otherwise it gives a ViewFailure, all inside a
        /// Writer.
        /// </summary>
        public Reader<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>>, ViewFailure>>> reader;

        /// <summary>
        /// Stores both captured values as given, with no checks on either argument.
        /// </summary>
        internal SessionWithExpectedVersion(
            Int64Version expectedVersion,
            Reader<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>>, ViewFailure>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Function that ignores its argument and returns one stored status. It is the mapper
    /// StatusAfterSession passes to Result.Map.
    /// </summary>
    internal sealed class ConstantStatus : FSharpFunc<VersionedSession, ClearStatus>
    {
        /// <summary>
        /// Returned unchanged by every call to Invoke.
        /// </summary>
        public ClearStatus status;

        internal ConstantStatus(ClearStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// The session argument is never read, so any session yields the same status. Result.Map
        /// calls this only for an Ok value.
        /// </summary>
        public override ClearStatus Invoke(VersionedSession versionedSession)
        {
            return status;
        }
    }

    /// <summary>
    /// Reader step that only checks that the session read succeeds. On success it reports a status
    /// fixed at construction.
    /// </summary>
    internal sealed class StatusAfterSession<TArg1, TArg2, TArg3, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, ViewFailure>>>
    {
        /// <summary>
        /// Status reported whenever the session reader returns Ok.
        /// </summary>
        public ClearStatus status;

        /// <summary>
        /// Session reader run once per Invoke. Its Error case decides whether the status or its
        /// failure comes out.
        /// </summary>
        public Reader<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<VersionedSession, ViewFailure>>> reader;

        internal StatusAfterSession(
            ClearStatus status,
            Reader<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<VersionedSession, ViewFailure>>> reader)
        {
            this.status = status;
            this.reader = reader;
        }

        public override Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, ViewFailure>> Invoke(
            ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3> environment)
        {
            // The reader runs exactly once. Value and Output below both come from this single
            // writer, so they match.
            var written = reader.Reader.Invoke(environment);
            // Result.Map turns Ok(session) into Ok(status) and leaves Error(failure) as it is. The
            // output is forwarded untouched, so output written by the reader survives even a
            // failed read. Example: reader writes output O with Ok(v), and the result is
            // Writer(Ok(status), O).
            return new Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, ViewFailure>>(
                ResultModule.Map<VersionedSession, ClearStatus, ViewFailure>(new ConstantStatus(status), written.Value),
                written.Output);
        }
    }

    /// <summary>
    /// Lifts one precomputed writer into the environment-taking function shape. The error type
    /// TError is open, unlike the ViewFailure that fixes StatusAfterSession's error.
    /// </summary>
    internal sealed class ConstantWriter1<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>>
    {
        /// <summary>
        /// Returned by reference on every call; it is built once, when the closure is made.
        /// </summary>
        public Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result;

        internal ConstantWriter1(Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment is not read, so each call gives the same writer instance.
        /// </summary>
        public override Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> Invoke(
            ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3> environment)
        {
            return result;
        }
    }

    /// <summary>
    /// Has the same shape and behaviour as ConstantWriter1, holding its own prebuilt writer.
    /// </summary>
    internal sealed class ConstantWriter2<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>>
    {
        /// <summary>
        /// Fixed writer handed back for every environment.
        /// </summary>
        public Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result;

        internal ConstantWriter2(Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Ignores the environment and returns the stored writer.
        /// </summary>
        public override Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> Invoke(
            ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3> environment)
        {
            return result;
        }
    }

    internal sealed partial class StatusFromCommandState<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>>
    {
        /// <summary>
        /// Command state captured for this step. Its request, string and response type arguments
        /// match ClearStatus's request and string arguments.
        /// </summary>
        public ClearState commandState;

        /// <summary>
        /// Reader whose error type is fixed to ViewFailure, while this class's own result carries
        /// the open TError.
        /// </summary>
        public Reader<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, ViewFailure>>> reader;

        /// <summary>
        /// Captures the command state and the reader as given.
        /// </summary>
        internal StatusFromCommandState(
            ClearState commandState,
            Reader<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, ViewFailure>>> reader)
        {
            this.commandState = commandState;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Another constant step of the same shape, holding its own prebuilt writer.
    /// </summary>
    internal sealed class ConstantWriter3<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>>
    {
        /// <summary>
        /// Stored once and returned for every environment.
        /// </summary>
        public Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result;

        internal ConstantWriter3(Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment is not read, so the result never depends on it.
        /// </summary>
        public override Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> Invoke(
            ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3> environment)
        {
            return result;
        }
    }

    /// <summary>
    /// Constant step identical in shape to the other ConstantWriter classes.
    /// </summary>
    internal sealed class ConstantWriter4<TArg1, TArg2, TArg3, TError, TOutput, TLevelOutput, TAppOutput>
        : FSharpFunc<ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3>, Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>>>
    {
        /// <summary>
        /// Writer fixed at construction and returned by each Invoke.
        /// </summary>
        public Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result;

        internal ConstantWriter4(Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Returns the stored writer whatever environment it receives.
        /// </summary>
        public override Writer<ViewOutput<Tag, TOutput, AppViewOutputValue<TLevelOutput, TAppOutput>>, FSharpResult<ClearStatus, TError>> Invoke(
            ViewEnvironment<SharedState, TArg1, SharedIdentity, TArg2, TArg3> environment)
        {
            return result;
        }
    }

    internal sealed partial class ViewInfoThunk<a, b, c, g, d, e, f>
        : FSharpFunc<Unit, ViewInfo<ViewEnvironment<SharedState, a, SharedIdentity, b, c>, ViewOutput<Tag, d, AppViewOutputValue<e, f>>, g, ClearStatus>>
    {
        /// <summary>
        /// Key of the mobile user session, captured for the ViewInfo built when this thunk is
        /// invoked with Unit.
        /// </summary>
        public GarteNex.Shared.MobileUserSession.Key session;

        /// <summary>
        /// Struct option holding the command state. ValueNone stands for the case where no command
        /// state was supplied.
        /// </summary>
        public FSharpValueOption<ClearState> commandStateOption;

        /// <summary>
        /// Stores the session key and the optional command state without inspecting either.
        /// </summary>
        internal ViewInfoThunk(GarteNex.Shared.MobileUserSession.Key session, FSharpValueOption<ClearState> commandStateOption)
        {
            this.session = session;
            this.commandStateOption = commandStateOption;
        }
    }
}
