/*
 * Builds the command that turns off live listening to calls as a chain of reader-over-state
 * functions. Each reader takes the command environment and yields a state function, which takes a
 * state value and returns a result paired with the next state. BindEventsState runs a first step
 * that yields Ok unit and, only on Ok, invokes the continuation. The continuation reads the time
 * from the environment captured at reader time and wraps it in a one-event list. An Error from
 * either step is carried through as the events result instead, and every shown state step hands
 * the incoming state back unchanged.
 */
using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.T.Access;

public static partial class CommandModule
{
    /// <summary>
    /// Takes away live listening to calls: a check that always passes, then one
    /// CallsLiveListenDisabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> disableCallsLiveListen<b, a>() =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new CheckThenExecute<b, a>(CommandExecutionBuilder.commandExecution,
                    new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(
                        new ConstantUnitReader<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(
                            new ConstantUnitState<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

    internal sealed partial class DisableCallsLiveListenContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// BindEventsState calls this only after the check is Ok. It rebuilds the time and event
        /// readers on each call and applies them to the environment captured when CheckThenExecute
        /// ran, because the Unit argument carries no environment.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit unit)
        {
            // Wraps the shared GetNow function, so the time is taken from the environment's Now
            // property.
            var now = new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(GetNow<a>.Instance);
            // Lifts the plain time reader into a command step whose state function yields Ok with
            // that time and leaves the state as it is.
            var nowExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset>(
                new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(new NowReader<b, a>(now)));
            // Only the inner reader is needed, since LiveListenDisabledReader takes a reader
            // rather than a command execution.
            var nowReader = nowExecution.CommandExecution;
            var eventsExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
                new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(new LiveListenDisabledReader<b, a>(nowReader)));
            // Applies the reader to the stored environment; the returned MState still has to be
            // run with a state, which BindEventsState does right after.
            return eventsExecution.CommandExecution.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// Returns a fixed events result with the state untouched; BindEventsState uses it to carry a
    /// failed check's error forward, so the event step is skipped.
    /// </summary>
    internal sealed class ConstantEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
    {
        public FSharpResult<FSharpList<Event>, ExecutionError> result;

        internal ConstantEventsState(FSharpResult<FSharpList<Event>, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(result, state);
        }
    }

    /// <summary>
    /// State-side bind that runs the check before the event step for one state value, so the
    /// continuation runs only when the check succeeds.
    /// </summary>
    internal sealed class BindEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
    {
        /// <summary>
        /// Builds the event step from the check's Unit value.
        /// </summary>
        public FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation;
        /// <summary>
        /// Check step, already resolved against the environment by CheckThenExecute.
        /// </summary>
        public MState<TState, FSharpResult<Unit, ExecutionError>> check;

        internal BindEventsState(FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation, MState<TState, FSharpResult<Unit, ExecutionError>> check)
        {
            this.continuation = continuation;
            this.check = check;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState state)
        {
            // The check runs first, and its output state feeds whatever runs next, so any state
            // change it made would be seen by the event step.
            var checkResult = check.State.Invoke(state);
            TState nextState = checkResult.Item2;
            FSharpResult<Unit, ExecutionError> result = checkResult.Item1;
            MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> next;
            // On Error the continuation is not called; the ExecutionError is rewrapped under the
            // events result type, because the two results differ in their Ok type.
            if (result.IsError)
            {
                var error = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue);
                next = new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new ConstantEventsState<TState>(error));
            }
            else
            {
                next = continuation.Invoke(result.ResultValue);
            }
            // Either branch yields an MState that is run on the check's output state. For example,
            // state s and environment time T give (Ok [CallsLiveListenDisabled(T)], s).
            return next.State.Invoke(nextState);
        }
    }

    /// <summary>
    /// Reader-side half of the bind: given the environment, it prepares the check and the
    /// continuation but runs neither; running happens when the returned MState receives a state.
    /// </summary>
    internal sealed class CheckThenExecute<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        public CommandExecution.Builder builder;
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader;

        internal CheckThenExecute(CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }

        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // The environment is captured here so the continuation, which only receives Unit, can
            // still read the time later.
            FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation = new DisableCallsLiveListenContinuation<TState, TEnvironment>(builder, environment);
            // Resolves the check for this environment; with ConstantUnitReader this is the same
            // prebuilt MState on every call.
            var check = reader.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindEventsState<TState>(continuation, check));
        }
    }

    /// <summary>
    /// Returns a fixed Unit result with the state unchanged; disableCallsLiveListen gives it Ok.
    /// </summary>
    internal sealed class ConstantUnitState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal ConstantUnitState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, state);
        }
    }

    /// <summary>
    /// Ignores the environment and returns the MState it was given, so the check does not vary with
    /// the environment.
    /// </summary>
    internal sealed class ConstantUnitReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        internal ConstantUnitReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            return state;
        }
    }

    /// <summary>
    /// Behaves like ConstantUnitState: it returns a fixed Unit result and passes the state through.
    /// </summary>
    internal sealed class ReturnUnitState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal ReturnUnitState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, state);
        }
    }

    /// <summary>
    /// Behaves like ConstantUnitReader: it returns its stored MState whatever environment it
    /// receives.
    /// </summary>
    internal sealed class ReturnUnitReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        internal ReturnUnitReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            return state;
        }
    }

    /// <summary>
    /// Reads Now from the command environment; it holds no fields, so one shared instance per
    /// environment type serves every call.
    /// </summary>
    internal sealed class GetNow<TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>
    {
        internal static readonly GetNow<TEnvironment> Instance = new GetNow<TEnvironment>();

        internal GetNow()
        {
        }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<TEnvironment> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }
    }

    /// <summary>
    /// Returns a fixed time result with the state unchanged; NowReader builds one for each
    /// environment it is applied to.
    /// </summary>
    internal sealed class ConstantNowState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
    {
        public FSharpResult<DateTimeOffset, ExecutionError> result;

        internal ConstantNowState(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(result, state);
        }
    }

    internal sealed class NowReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        public Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> now;

        internal NowReader(Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> now)
        {
            this.now = now;
        }

        public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // The time is read once, when the reader is applied, and frozen in the result, so
            // running the MState later with any state yields that same value.
            DateTimeOffset value = now.Reader.Invoke(environment);
            var result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(value);
            return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new ConstantNowState<TState>(result));
        }
    }

    /// <summary>
    /// Turns a time-yielding state step into an events-yielding one.
    /// </summary>
    internal sealed class LiveListenDisabledState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
    {
        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

        internal LiveListenDisabledState(MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
        {
            this.state = state;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState current)
        {
            // The time step runs first on the incoming state, and its output state is the one
            // returned alongside the events.
            var nowResult = state.State.Invoke(current);
            TState nextState = nowResult.Item2;
            FSharpResult<DateTimeOffset, ExecutionError> result = nowResult.Item1;
            FSharpResult<FSharpList<Event>, ExecutionError> events;
            // An Error from the time step is rewrapped so it passes through as the events result;
            // NowReader as shown only produces Ok.
            if (result.IsError)
            {
                events = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue);
            }
            else
            {
                DateTimeOffset now = result.ResultValue;
                // Builds a list with exactly one event, CallsLiveListenDisabled, stamped with the
                // time read from the environment.
                events = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                    FSharpList<Event>.Cons(Event.NewCallsLiveListenDisabled(new CallsLiveListenDisabledEvent(now)), FSharpList<Event>.Empty));
            }
            return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(events, nextState);
        }
    }

    /// <summary>
    /// Applies the time reader to the environment and wraps the resulting time step in
    /// LiveListenDisabledState, so the event is built only once a state is supplied.
    /// </summary>
    internal sealed class LiveListenDisabledReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> now;

        internal LiveListenDisabledReader(Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
        {
            this.now = now;
        }

        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            var state = now.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new LiveListenDisabledState<TState>(state));
        }
    }

    internal sealed partial class DisableCallsLiveListenContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// Builder handed down by CheckThenExecute, which receives
        /// CommandExecutionBuilder.commandExecution from disableCallsLiveListen.
        /// </summary>
        public CommandExecution.Builder bgm;
        /// <summary>
        /// Environment captured at reader time; Invoke applies the event reader to it.
        /// </summary>
        public CommandExecutionEnvironment<a> environment;

        internal DisableCallsLiveListenContinuation(CommandExecution.Builder builder, CommandExecutionEnvironment<a> environment)
        {
            bgm = builder;
            this.environment = environment;
        }
    }
}
