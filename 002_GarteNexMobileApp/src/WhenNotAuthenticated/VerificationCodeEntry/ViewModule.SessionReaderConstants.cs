/*
 * Defines small serializable function objects, each subclassing FSharpFunc so that it takes a
 * ViewEnvironment over the app State and returns a Writer pairing a ViewOutput with an
 * FSharpResult whose error type is UnitViewError. The ReturnUnit and ReturnSessionState classes
 * ignore the environment and hand back whatever Writer is stored in their field.
 * PreserveValueDropOutput runs a wrapped Reader against the environment, keeps its value and
 * resets its output to the monoid's empty ViewOutput. SequenceThenSessionState holds two Readers
 * over the same environment type: one produces a Unit result and the other a SessionState result.
 * All of them are nested in the partial static ViewModule class and are internal to the assembly.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using SessionState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using UnitViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

public static partial class ViewModule
{
    /// <summary>
    /// Wraps a Reader whose result is Ok with a tuple of the session EntityInfo and a ViewOutput,
    /// or a UnitViewError; invoking it keeps that result but drops whatever output the Reader
    /// logged.
    /// </summary>
    [Serializable]
    internal sealed class PreserveValueDropOutput<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ValueTuple<EntityInfo<string, SessionState>, ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>>, UnitViewError>>>
    {
        /// <summary>
        /// The wrapped computation, read on every Invoke rather than once, so a later assignment to
        /// this public field changes what subsequent calls run.
        /// </summary>
        public Reader<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ValueTuple<EntityInfo<string, SessionState>, ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>>, UnitViewError>>> ma;

        internal PreserveValueDropOutput(
            Reader<
                ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
                Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ValueTuple<EntityInfo<string, SessionState>, ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>>, UnitViewError>>> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ValueTuple<EntityInfo<string, SessionState>, ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>>, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // Runs the wrapped Reader once with the caller's environment; the Writer it returns
            // carries both the result value and the output accumulated while computing it.
            var result = ma.Reader.Invoke(environment);
            // Builds a new Writer from the same Value and Monoid.Empty as output. The ViewOutput
            // inside an Ok tuple is part of Value, so it survives; only the Writer's accumulated
            // output is reset. An Error value passes through unchanged.
            return new Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<ValueTuple<EntityInfo<string, SessionState>, ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>>, UnitViewError>>(
                result.Value,
                Monoid.Empty<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>>());
        }
    }

    /// <summary>
    /// A constant function: it ignores the environment and returns the Writer captured at
    /// construction, which already holds either a SessionState or a UnitViewError.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSessionState1<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>>>
    {
        /// <summary>
        /// Returned as-is by Invoke, so both its output and its result are whatever they were when
        /// the closure was created or last assigned.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>> writer;

        internal ReturnSessionState1(Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // The environment is never consulted, so calls with different environments all yield
            // this same Writer reference.
            return writer;
        }
    }

    /// <summary>
    /// Same constant-Writer shape as ReturnSessionState1, but for a Unit result: a step that only
    /// succeeds or fails with a UnitViewError, with no value to pass on.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit1<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>>>
    {
        public Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer;

        /// <summary>
        /// Stores the Writer without inspecting it; any output it carries is emitted again each
        /// time this closure's Writer is used.
        /// </summary>
        internal ReturnUnit1(Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            return writer;
        }
    }

    /// <summary>
    /// Structurally identical to ReturnSessionState1: it returns its stored SessionState Writer for
    /// any environment.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSessionState2<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>>>
    {
        public Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>> writer;

        internal ReturnSessionState2(Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // The environment argument exists only to satisfy the FSharpFunc signature.
            return writer;
        }
    }

    [Serializable]
    internal sealed partial class SequenceThenSessionState<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>>>
    {
        /// <summary>
        /// First computation, which yields only success or a UnitViewError, with no value.
        /// </summary>
        public Reader<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>>> ma;

        /// <summary>
        /// Second computation over the same environment type; its result is the SessionState or
        /// UnitViewError that matches this closure's declared return type.
        /// </summary>
        public Reader<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>>> mb;

        internal SequenceThenSessionState(
            Reader<
                ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
                Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>>> ma,
            Reader<
                ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
                Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<SessionState, UnitViewError>>> mb)
        {
            // Both Readers are stored as given; neither is invoked by the constructor.
            this.ma = ma;
            this.mb = mb;
        }
    }

    /// <summary>
    /// Another constant closure with ReturnUnit1's shape; every Invoke returns the stored
    /// Unit-result Writer.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit2<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>>>
    {
        public Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer;

        internal ReturnUnit2(Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // No work happens here; any output or error was fixed when the Writer was built.
            return writer;
        }
    }

    /// <summary>
    /// Same constant Unit-result closure shape as ReturnUnit1 and ReturnUnit2.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit3<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>>>
    {
        public Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer;

        internal ReturnUnit3(Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // Returns the stored Writer regardless of the environment passed in.
            return writer;
        }
    }

    /// <summary>
    /// Same constant Unit-result closure shape again; only its type name differs from ReturnUnit3.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit4<TEnv1, TEnv2, TEnv3, TOut, TValue1, TValue2>
        : FSharpFunc<
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3>,
            Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>>>
    {
        public Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer;

        internal ReturnUnit4(Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, TOut, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Unit, UnitViewError>> Invoke(
            ViewEnvironment<AppState, TEnv1, Identity, TEnv2, TEnv3> environment)
        {
            // Like the other Return closures, this hands back its field directly, so the
            // environment has no effect on the result.
            return writer;
        }
    }
}
