/*
 * Closures over a view environment that each produce a Writer pairing a view output log with an
 * FSharpResult, typed for chat input state and an authenticated identity. SilencedEntityReader
 * runs a wrapped Reader against the environment and keeps its result, but drops that step's output
 * on success and keeps it on error. The Constant classes capture one Writer at construction and
 * return it from every Invoke without reading the environment, so a ready result becomes a step of
 * the same shape. ThenMessageState holds two readers over the same environment, one with a Unit
 * result and one with versioned message state. Each class carries the same constraint that TLog is
 * a monoid.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using static GarteNex.Shared.Employee;
using static GarteNex.Shared.MobileUser;
using System;

namespace GarteNex.Mobile.App.Actions.Chat.Input
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Wraps a step whose success value pairs entity info for versioned message state with a
        /// view output, and mutes the step's log when it succeeds.
        /// </summary>
        [Serializable]
        internal sealed class SilencedEntityReader<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>>, ViewOutput<EntityTarget, TMessage, TLog>>, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// The wrapped step, set once in the constructor and read on every Invoke;
            /// DebuggerBrowsable Never hides it from debugger variable windows.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>>, ViewOutput<EntityTarget, TMessage, TLog>>, ViewError<object, object, object, object, Unit>>>> ma;

            /// <summary>
            /// DebuggerNonUserCode makes the debugger treat this constructor as non-user code, so
            /// stepping passes over it by default.
            /// </summary>
            [DebuggerNonUserCode]
            internal SilencedEntityReader(Reader<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>>, ViewOutput<EntityTarget, TMessage, TLog>>, ViewError<object, object, object, object, Unit>>>> ma)
            {
                // No null check here; a null reader fails only later, when Invoke dereferences it.
                this.ma = ma;
            }

            /// <summary>
            /// Each call reruns the wrapped reader for the given environment, so nothing is cached
            /// between calls.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>>, ViewOutput<EntityTarget, TMessage, TLog>>, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> environment)
            {
                // Example: if the step yields Ok with output O, the returned Writer is Ok with the
                // empty output; if it yields Error e with output O, the returned Writer is Error e
                // with O. An exception from the reader is not caught here and propagates.
                Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>>, ViewOutput<EntityTarget, TMessage, TLog>>, ViewError<object, object, object, object, Unit>>> f = ma.Reader.Invoke(environment);

                // Monoid.Empty is the identity of the log type, so combining it with any other
                // output leaves that output unchanged. A caller that appends this step's log
                // therefore gains nothing from it. f.Value is reused as is, so an error from the
                // wrapped step still comes through, with the output that it wrote.
                return new Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>>, ViewOutput<EntityTarget, TMessage, TLog>>, ViewError<object, object, object, object, Unit>>>(f.Value, f.Value.IsError ? f.Output : Monoid.Empty<ViewOutput<EntityTarget, TMessage, TLog>>());
            }
        }

        /// <summary>
        /// Lifts a fixed Writer carrying versioned message state into a step over the view
        /// environment.
        /// </summary>
        [Serializable]
        internal sealed class ConstantMessageState<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// The Writer captured at construction; every Invoke returns this field, so all calls
            /// give the same result and output.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>> value;

            /// <summary>
            /// Takes the Writer as built by the caller; nothing about it is checked or changed.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantMessageState(Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>> value)
            {
                // Stored as given; a null Writer would be handed back by Invoke as is.
                this.value = value;
            }

            /// <summary>
            /// _arg1 is never read, so the result is identical for any environment, including null.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> _arg1)
            {
                // No log is added or combined here; the stored output is the step's whole
                // contribution.
                return value;
            }
        }

        /// <summary>
        /// Lifts a fixed Writer with a Unit result, so the step contributes only its stored output
        /// and its success or error.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnit<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// Captured once; any output or error in it is repeated on every Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value;

            /// <summary>
            /// DebuggerNonUserCode lets the debugger step over this constructor.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnit(Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value)
            {
                // Stored without validation.
                this.value = value;
            }

            /// <summary>
            /// The environment argument is ignored, so callers may pass any environment.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> _arg1)
            {
                // Returns the captured Writer unchanged.
                return value;
            }
        }

        /// <summary>
        /// Same shape and behaviour as ConstantMessageState, but a distinct type, so an instance of
        /// one cannot be cast to the other.
        /// </summary>
        [Serializable]
        internal sealed class ConstantMessageState2<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// The Writer returned from every Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>> value;

            /// <summary>
            /// Accepts the Writer to replay.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantMessageState2(Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>> value)
            {
                // Stored as given, with no checks.
                this.value = value;
            }

            /// <summary>
            /// Ignores _arg1; the result depends only on the stored value.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> _arg1)
            {
                // Hands back the stored Writer, including any error it holds.
                return value;
            }
        }

        [Serializable]
        internal sealed partial class ThenMessageState<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// First reader, whose success carries only Unit, so it can add output or an error but
            /// no value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma;

            /// <summary>
            /// Second reader, whose success carries versioned message state, the same result type
            /// this class produces.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>>> mb;

            /// <summary>
            /// Both readers are supplied together and stored without null checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal ThenMessageState(Reader<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma, Reader<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Versioned<Int64Version, T.OnlineMessage.State<PhoneNumber, AddressKey, Key>>, ViewError<object, object, object, object, Unit>>>> mb)
            {
                // Kept for the lifetime of this closure.
                this.ma = ma;
                // Kept alongside ma; both take the same environment type.
                this.mb = mb;
            }
        }

        /// <summary>
        /// Same behaviour as ConstantUnit, as a distinct type.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnit2<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// Captured Writer with a Unit result, returned on every call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value;

            /// <summary>
            /// Accepts the Writer to replay.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnit2(Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value)
            {
                // Stored without validation.
                this.value = value;
            }

            /// <summary>
            /// The environment is not read.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> _arg1)
            {
                // Returns the stored Writer unchanged.
                return value;
            }
        }

        /// <summary>
        /// Same behaviour as ConstantUnit, as a distinct type.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnit3<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// Captured Writer with a Unit result, returned on every call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value;

            /// <summary>
            /// Accepts the Writer to replay.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnit3(Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value)
            {
                // Stored without validation.
                this.value = value;
            }

            /// <summary>
            /// The environment is not read, so the result is fixed at construction.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> _arg1)
            {
                // Returns the stored Writer unchanged.
                return value;
            }
        }

        /// <summary>
        /// Same behaviour as ConstantUnit, as a distinct type.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnit4<TInput, TServices, TContext, TMessage, TLog> : FSharpFunc<ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext>, Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> where TLog : IMonoid<TLog>
        {
            /// <summary>
            /// Captured Writer with a Unit result, returned on every call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value;

            /// <summary>
            /// Accepts the Writer to replay.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnit4(Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> value)
            {
                // Stored without validation.
                this.value = value;
            }

            /// <summary>
            /// The environment is not read, so the result is fixed at construction.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TInput, AuthenticatedIdentity, TServices, TContext> _arg1)
            {
                // Returns the stored Writer unchanged, including any error or output it carries.
                return value;
            }
        }
    }
}
