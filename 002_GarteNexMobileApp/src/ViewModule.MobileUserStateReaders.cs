/*
 * Defines closures, as FSharpFunc subclasses, for view computations. Each takes a ViewEnvironment
 * over the app State and produces a Writer that pairs accumulated ViewOutput with an FSharpResult.
 * That result is either a Versioned Int64Version State of GeorgianAddress or a ViewError.
 * SequencedViewReader carries two such readers: one ending in Unit and one ending in the versioned
 * address state. ReturnViewResult, LiftViewResult and ConstantViewResult each wrap a finished
 * Writer and return it on Invoke without reading the environment, while AddressEntityOutput maps
 * an EntityInfo keyed by string onto the same Writer shape using the environment it captured.
 */
using System;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using GarteNex.Shared;
using Microsoft.FSharp.Core;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [global::System.Serializable]
        internal sealed partial class SequencedViewReader<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>
        {
            /// <summary>
            /// First reader: run against the environment, it yields a Writer whose success value is
            /// Unit. It can contribute output and errors but carries no value forward.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>> ma;
            /// <summary>
            /// Second reader takes the same environment type as ma and yields the versioned
            /// GeorgianAddress state. That is the same result type this class produces as an
            /// FSharpFunc.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>> mb;

            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over this constructor. It only stores
            /// both readers and runs neither, so no view work happens at construction time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SequencedViewReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>> ma, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>> mb)
            {
                // Both readers are stored as given, with no null check, so a null reader surfaces
                // only when it is later used.
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// Serializable allows the closure to be serialized, which in turn needs its captured
        /// Writer to be serializable.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnViewResult<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>
        {
            /// <summary>
            /// The finished Writer, whose output log and result are already fixed, handed back on
            /// every call.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> value;

            /// <summary>
            /// Construction only captures the Writer; nothing is evaluated or copied here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnViewResult(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// The environment argument is never read. Invoking with any environment, or with two
            /// different ones, returns the same stored Writer instance.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                return value;
            }
        }

        /// <summary>
        /// Same shape and behaviour as ReturnViewResult: a stored Writer returned unchanged for any
        /// environment.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LiftViewResult<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>
        {
            /// <summary>
            /// Holds the complete Writer, both the ViewOutput and the success-or-ViewError result,
            /// fixed when the closure was built.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> value;

            /// <summary>
            /// Captures the Writer as given; the value is not inspected, so an error result is
            /// wrapped just as a success is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LiftViewResult(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// As in ReturnViewResult, the environment is ignored. For example, invoking this for
            /// two different States still yields the same stored Writer and result.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                return value;
            }
        }

        /// <summary>
        /// A third wrapper with the same constant behaviour; its Invoke likewise discards the
        /// environment and returns value.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ConstantViewResult<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>
        {
            /// <summary>
            /// The Writer returned by Invoke, whatever its result case, with no re-evaluation per
            /// call.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> value;

            /// <summary>
            /// Stores the Writer only; DebuggerNonUserCode keeps the debugger from stepping into
            /// this trivial assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConstantViewResult(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> value)
            {
                this.value = value;
            }

            /// <summary>
            /// Environment is accepted only to satisfy the FSharpFunc signature; its location,
            /// identity and timestamp play no part in the result.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                return value;
            }
        }

        [global::System.Serializable]
        internal sealed partial class AddressEntityOutput<TStatusError, TRemoveError, TError, TEnvValue, TOutputValue, TOutput> : FSharpFunc<EntityInfo<string, Versioned<Int64Version, State<GeorgianAddress>>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<View, TOutputValue>>, FSharpResult<Versioned<Int64Version, State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TRemoveError, TError>>>>
        {
            /// <summary>
            /// The environment captured for AddressEntityOutput, which is applied to an EntityInfo
            /// with a string key and a versioned GeorgianAddress state. The environment is fixed
            /// when the closure is built, since the function's argument is the entity rather than
            /// the environment.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment;

            /// <summary>
            /// Hidden from the debugger's stepping, like the other constructors here; it records
            /// the environment and does no other work.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddressEntityOutput(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment)
            {
                // Stored as given; nothing is computed until the function is applied to an
                // EntityInfo.
                this.environment = environment;
            }
        }
    }
}
