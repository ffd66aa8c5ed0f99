using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
namespace GarteNex.P.MobileUser;
public static partial class Command
{
    internal sealed partial class dp<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        /// <summary>
        /// Wraps a fixed command result as a state step: given any state, it yields that result and
        /// hands the state on untouched.
        /// </summary>
        [DebuggerNonUserCode]
        internal dp(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        /// <summary>
        /// Ok and Error results pass through alike; nothing here looks at which case a holds, so
        /// any ExecutionError reaches the caller as stored.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            // The incoming state is returned as is, so this step can never change state. An event
            // list in a does not update s.
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Lifts a ready-made state computation into a function of the command environment, so it fits
    /// where a step that reads the environment is expected.
    /// </summary>
    [Serializable]
    internal sealed class dq<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal dq(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        /// <summary>
        /// The environment is ignored. Every call returns the same stored computation, whatever
        /// environment is passed.
        /// </summary>
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: a state step that always yields the stored result and leaves the state as
    /// given.
    /// </summary>
    [Serializable]
    internal sealed class dr<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal dr(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: the environment argument is discarded and the stored computation is
    /// returned.
    /// </summary>
    [Serializable]
    internal sealed class ds<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal ds(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class dt<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal dt(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class du<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal du(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class dv<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal dv(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class dw<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal dw(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class dx<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal dx(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class dy<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal dy(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class dz<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal dz(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class ea<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal ea(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class eb<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal eb(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class ec<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal ec(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as dp: fixed result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ed<T0, c> : FSharpFunc<c, ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T0>>, ExecutionError> a;
    
        [DebuggerNonUserCode]
        internal ed(FSharpResult<FSharpList<Event<T0>>, ExecutionError> a)
        {
            this.a = a;
        }
    
        public override ValueTuple<FSharpResult<FSharpList<Event<T0>>, ExecutionError>, c> Invoke(c s)
        {
            return new(this.a, s);
        }
    }

    /// <summary>
    /// Same shape as dq: environment unused, stored computation returned.
    /// </summary>
    [Serializable]
    internal sealed class ee<T0, b, c> : FSharpFunc<CommandExecutionEnvironment<b>, MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a;
    
        [DebuggerNonUserCode]
        internal ee(MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> a)
        {
            this.a = a;
        }
    
        public override MState<c, FSharpResult<FSharpList<Event<T0>>, ExecutionError>> Invoke(CommandExecutionEnvironment<b> _arg1)
        {
            return this.a;
        }
    }

    [Serializable]
    internal sealed partial class ef<a, b, c> : FSharpFunc<Identified<GarteNex.Shared.MobileUser.AddressKey, FSharpValueOption<Address<a>>>, CommandExecution<CommandExecutionEnvironment<b>, c, ExecutionError, FSharpList<Event<a>>>>
    {
        /// <summary>
        /// Takes an address key paired with an optional existing address and builds the command
        /// step for it. The State&lt;a&gt; held here is fixed when the object is built, so later
        /// state changes are not seen through this field.
        /// </summary>
        public State<a> state;
    
        /// <summary>
        /// The time is captured once at construction. Every call on the same instance sees the same
        /// value, even if the clock moves between calls.
        /// </summary>
        public DateTimeOffset now;
    
        [DebuggerNonUserCode]
        internal ef(State<a> state, DateTimeOffset now)
        {
            this.state = state;
            this.now = now;
        }
    }
}
