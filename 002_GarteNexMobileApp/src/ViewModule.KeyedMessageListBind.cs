/*
 * Provides function objects, derived from F#'s FSharpFunc, that each take the same view
 * environment (application state, authenticated identity, a DateTimeOffset and an environment
 * value) and return a Writer pairing a ViewOutput log with an F# Result that is either a value or
 * a ViewError. StateOfEnvironment reads the state out of the environment, and
 * StateWriterFromReader turns such a reader into a step that always succeeds with that state and
 * logs nothing. The constant writers hand back a Writer fixed at construction. The two bind
 * classes hold a Unit-result step (ma) together with a second step (mb) whose result type differs
 * per class.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using ActionView = GarteNex.Mobile.App.Actions.View;
using MessageListKey = GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key;
using VersionedMessageSet = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class ConstantUnitWriter<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>>
        {
            /// <summary>
            /// Does not read the environment, so the Writer returned depends only on state held by
            /// this instance and is the same on every call.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
            {
                return a;
            }
        }

        /// <summary>
        /// Gets the application state out of a view environment, the first stage for building a
        /// state-producing step out of a Reader.
        /// </summary>
        [Serializable]
        internal sealed class StateOfEnvironment<TEnvironment>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, AppState>
        {
            /// <summary>
            /// Kept internal so that code outside this assembly cannot create instances and must
            /// share the cached Instance below.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal StateOfEnvironment()
            {
            }

            public override AppState Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> viewEnvironment)
            {
                // Pure projection with no Result wrapping, so it cannot produce a ViewError.
                // Wrapping into a Writer happens in StateWriterFromReader.
                return viewEnvironment.State;
            }

            /// <summary>
            /// The object holds no fields, so one shared object per closed generic type is enough.
            /// C# keeps a separate static field for each TEnvironment argument, so Instance for one
            /// environment type is never reused for another.
            /// </summary>
            internal static readonly StateOfEnvironment<TEnvironment> Instance = new StateOfEnvironment<TEnvironment>();
        }

        /// <summary>
        /// Adapts a Reader that yields AppState into a view step of the Writer-and-Result shape, so
        /// the state can be chained with other view steps that may fail or log output.
        /// </summary>
        [Serializable]
        internal sealed class StateWriterFromReader<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>>
        {
            /// <summary>
            /// The wrapped reader. It is evaluated on every Invoke, with no caching, so each call
            /// sees the state of the environment passed to that call.
            /// </summary>
            public Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, AppState> ma;

            [System.Diagnostics.DebuggerNonUserCode]
            internal StateWriterFromReader(Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, AppState> ma)
            {
                // Stored as given, with no null check. A null reader fails only later, when Invoke
                // dereferences it.
                this.ma = ma;
            }

            /// <summary>
            /// Always returns an Ok result. No path here builds a ViewError, so any exception
            /// raised by the reader propagates to the caller instead of becoming an Error value.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
            {
                AppState state = ma.Reader.Invoke(environment);

                // The output side is the monoid's empty value, so when this Writer's log is
                // appended to another, it leaves that log unchanged. For example, combining log L
                // with this step's output gives back L.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>(
                    FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>.NewOk(state),
                    Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>>());
            }
        }

        [Serializable]
        internal sealed partial class KeyedMessageListBind<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<EntityInfo<string, VersionedMessageSet>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>>
        {
            /// <summary>
            /// The message-list key held alongside the two steps. It is fixed at construction and
            /// is the same for every environment this object is invoked with.
            /// </summary>
            public MessageListKey key;

            /// <summary>
            /// First step: it depends only on the environment and yields Unit on success, so only
            /// its output log and any ViewError it carries matter.
            /// </summary>
            public Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> ma;

            /// <summary>
            /// Second step, yielding AppState on success. The enclosing type's own result is an
            /// EntityInfo of string and the versioned message set, which is neither of these two
            /// step results.
            /// </summary>
            public Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> mb;

            /// <summary>
            /// Takes the key and both steps in field order. None of them is validated here.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal KeyedMessageListBind(
                MessageListKey key,
                Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> ma,
                Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> mb)
            {
                // The three assignments have no ordering dependency among themselves, since
                // nothing is read during construction.
                this.key = key;
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// Wraps an already-computed Writer whose success value is a versioned message-key set, so
        /// a fixed result fits where a step over the environment is expected.
        /// </summary>
        [Serializable]
        internal sealed class ConstantMessageSetWriter<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>>
        {
            /// <summary>
            /// The same Writer object is returned on every call, so any output entries it carries
            /// are emitted each time this step is run.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> value;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ConstantMessageSetWriter(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> value)
            {
                this.value = value;
            }

            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
            {
                // The environment argument is ignored. Two environments with different state or
                // identity still receive an identical result, Ok or Error alike.
                return value;
            }
        }

        /// <summary>
        /// Same constant-step pattern as ConstantMessageSetWriter, but for Unit results. It is the
        /// shape expected by the ma fields of both bind classes.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitResultWriter<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>>
        {
            /// <summary>
            /// Fixed at construction. Whether it holds Ok or a ViewError, that outcome is
            /// reproduced unchanged on every Invoke.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> value;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ConstantUnitResultWriter(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Never reads the environment. Because the field is public and mutable, reassigning it
            /// changes what later calls return.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
            {
                return value;
            }
        }

        [Serializable]
        internal sealed partial class MessageSetBind<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
            : FSharpFunc<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>>
        {
            /// <summary>
            /// First step, with the same Unit-result shape as KeyedMessageListBind's ma. Its
            /// success value carries no data, so it contributes only its output log and any
            /// ViewError.
            /// </summary>
            public Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> ma;

            /// <summary>
            /// Second step, whose success value is the versioned set of message keys. Its result
            /// type matches the result type of this class.
            /// </summary>
            public Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> mb;

            /// <summary>
            /// Holds both steps exactly as passed. No key is stored here, unlike in
            /// KeyedMessageListBind.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal MessageSetBind(
                Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> ma,
                Reader<ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>>> mb)
            {
                // Both fields are public and mutable, so anything holding this object can swap
                // either step after construction.
                this.ma = ma;
                this.mb = mb;
            }
        }
    }
}
