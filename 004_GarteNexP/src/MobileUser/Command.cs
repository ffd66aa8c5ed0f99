/*
 * Lifts a fixed command outcome into the layered command computation for a mobile user. The
 * outcome is a Result holding either a list of events or an ExecutionError, and there is one pair
 * of closures per kind of change: first name, last name, birth date, emergency contact, UsesGesl,
 * address set, address removed and address refused. The two closures in a pair nest by type. The
 * State closure maps an incoming state c to the stored result paired with that same c. The Reader
 * closure takes a CommandExecutionEnvironment, ignores it, and returns a stored MState over the
 * same result type. AddressEventsStep holds a user State and a timestamp and maps an identified,
 * possibly absent address to a command execution producing a list of events.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
namespace GarteNex.P.MobileUser;
public static partial class Command
{
    internal sealed partial class FirstNameEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        /// <summary>
        /// The debugger steps over this constructor under Just My Code; the constructor only
        /// captures the result for later calls to Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal FirstNameEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // The same captured value comes back from every Invoke, whatever state is passed in.
            this.a = a;
        }
    
        /// <summary>
        /// Runs the state step: s is the state threaded through the computation, and nothing in it
        /// is inspected.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Pairs the stored result with the untouched state. For example, with a = Ok of an
            // empty event list and s = 5, this returns (Ok [], 5), so later steps see the same
            // state they would have seen without this one.
            return new(this.a, s);
        }
    }

    [Serializable]
    internal sealed class FirstNameEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        /// <summary>
        /// Field a is the whole state computation that Invoke hands back; hiding it from debugger
        /// windows keeps it out of variable views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal FirstNameEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Wraps an already built MState, so this reader adds only the environment layer on top
            // of it.
            this.a = a;
        }
    
        /// <summary>
        /// _arg1 is the per-command environment; this step takes it only to fit the reader
        /// signature.
        /// </summary>
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // Returns the same stored MState for any environment, so the environment has no effect
            // on the outcome. Whatever is produced is decided when that MState is run against a
            // state.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: a state step that always yields the stored result and leaves the state as
    /// given.
    /// </summary>
    [Serializable]
    internal sealed class LastNameEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        /// <summary>
        /// This result is returned unchanged by every Invoke, whether it is Ok with events or Error
        /// with an ExecutionError.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal LastNameEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the result once, so repeated runs give equal output.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Output is (stored result, s); a default or null state passes through as given, since
            // s is never examined.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: the environment argument is discarded and the stored computation is
    /// returned.
    /// </summary>
    [Serializable]
    internal sealed class LastNameEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal LastNameEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Keeps a reference to the given computation; no work is done until that computation
            // is run.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // The environment is dropped; the stored computation comes back as is.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class BirthDateEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal BirthDateEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the birth date outcome that each later Invoke repeats.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Returns the pair (a, s), leaving the state exactly as passed in.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class BirthDateEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal BirthDateEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Holds the computation that Invoke returns for any environment.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // The environment is not consulted, so two different environments yield the same
            // MState instance.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class EmergencyContactEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal EmergencyContactEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the emergency contact outcome, which may be an Ok event list or an Error.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Pairs that outcome with the unchanged state, just as the other state steps here do.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class EmergencyContactEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal EmergencyContactEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Stores the prepared computation that this reader yields.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // Environment ignored; stored computation returned.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class UsesGeslEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal UsesGeslEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the outcome for the UsesGesl change.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Yields (a, s) with s untouched.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class UsesGeslEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal UsesGeslEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Stores the computation that every Invoke returns.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // No lookup in the environment happens here.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class AddressSetEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal AddressSetEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the outcome reported when an address is set.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Yields (a, s); an empty event list inside a is passed through as is, not treated as
            // a failure.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class AddressSetEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal AddressSetEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Stores the computation for the address-set case.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // Returns it for any environment.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class AddressRemovedEventsState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal AddressRemovedEventsState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the outcome reported when an address is removed.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Yields (a, s) without changing the state.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class AddressRemovedEventsReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal AddressRemovedEventsReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Stores the computation for the address-removed case.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // Returns it regardless of the environment.
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsState: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class AddressRefusedState<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal AddressRefusedState(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            // Captures the outcome for a refused address; this can be an Error carrying an
            // ExecutionError rather than events.
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // Yields (a, s); an Error result does not stop the state from being returned with it.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as FirstNameEventsReader: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class AddressRefusedReader<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal AddressRefusedReader(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            // Stores the computation for the refused case.
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            // The environment is discarded; the stored computation is returned.
            return this.a;
        }
    }

    [Serializable]
    internal sealed partial class AddressEventsStep<a, b, c> : FSharpFunc<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<a>>>, CommandExecution<CommandExecutionEnvironment<b>, c, ExecutionError, FSharpList<Event<a>>>>
    {
        /// <summary>
        /// User state captured at construction, typed by the same parameter a as the Address values
        /// and the events produced.
        /// </summary>
        public State<a> state;
    
        /// <summary>
        /// Timestamp captured once at construction, so every address handled by one instance sees
        /// the same time value.
        /// </summary>
        public DateTimeOffset now;
    
        /// <summary>
        /// The step's input is an Identified pairing an AddressKey with an FSharpValueOption of
        /// Address, so the address itself may be absent (ValueNone).
        /// </summary>
        [DebuggerNonUserCode]
        internal AddressEventsStep(State<a> state, DateTimeOffset now)
        {
            // Stores the state the step works against.
            this.state = state;
            // Stores the time that goes with that state for the life of this instance.
            this.now = now;
        }
    }
}
