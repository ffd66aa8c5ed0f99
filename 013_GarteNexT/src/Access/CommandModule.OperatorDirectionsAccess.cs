/*
 * Builds the two command executions that turn operator directions access on and off. Each is a
 * Reader over the command environment that yields a state function returning a Result that holds a
 * list of events. Both follow the same path: BindUnitState runs a Unit check first, and only when
 * the check succeeds does it invoke a continuation. That continuation reads the time from the
 * environment, lifts it into an Ok state step and maps it to events. The state produced by the
 * check is passed unchanged through the event step, and an error from the check skips the
 * continuation entirely.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Access;

public static partial class CommandModule
{
    /// <summary>
    /// Gives operator directions access reaching as far as the command says: a check that always passes, then one OperatorDirectionsAccessEnabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>> enableOperatorDirectionsAccess<TState, TEnv>(EnableOperatorDirectionsAccessCommand command) =>
        new CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new EnableCommandExecution<TState, TEnv>(command, CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new UnitResultReader<TState, TEnv>(new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultState<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));
    /// <summary>
    /// Takes away operator directions access: a check that always passes, then one OperatorDirectionsAccessDisabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>> disableOperatorDirectionsAccess<TState, TEnv>() =>
        new CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                FuncConvert.FromFunc<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment => new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindUnitState<TState>(new EnvironmentContinuation<TState, TEnv>(CommandExecutionBuilder.commandExecution, environment), new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new EmptyUnitResultReader<TState, TEnv>(new MState<TState, FSharpResult<Unit, ExecutionError>>(new EmptyUnitResultState<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null))))).Reader.Invoke(environment))))));

    internal sealed partial class NowThenEnableContinuation<TState, TEnv> : FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// Ignores its Unit argument. It builds a time step from NowFromEnvironment, hands that
        /// step's Reader and the command to EnableEventsReader, and runs the result against the
        /// captured environment. It is invoked only by BindUnitState, after the check came back Ok.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit unit)
        {
            Reader<CommandExecutionEnvironment<TEnv>, DateTimeOffset> nowReader =
                new Reader<CommandExecutionEnvironment<TEnv>, DateTimeOffset>(NowFromEnvironment<TEnv>.Instance);
            CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, DateTimeOffset> nowExecution =
                new CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, DateTimeOffset>(
                    new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new LiftNowReader<TState, TEnv>(nowReader)));
            // Only the inner Reader of the time execution is passed on, because EnableEventsReader
            // takes a Reader rather than the CommandExecution wrapper.
            Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> nowStateReader = nowExecution.CommandExecution;
            CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>> eventsExecution =
                new CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>>(
                    new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(new EnableEventsReader<TState, TEnv>(command, nowStateReader)));
            Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> eventsReader = eventsExecution.CommandExecution;
            // Running the event Reader against the captured environment yields the state step that
            // BindUnitState then applies to the state left by the check.
            return eventsReader.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// A state function that returns a fixed event-list result and hands the incoming state back
    /// unchanged. BindUnitState uses it to carry a failed check's error into the event-list result
    /// type.
    /// </summary>
    [Serializable]
    internal sealed class ListResultState<TState> : FSharpFunc<TState, (FSharpResult<FSharpList<Event>, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event>, ExecutionError> result;

        [DebuggerNonUserCode]
        internal ListResultState(FSharpResult<FSharpList<Event>, ExecutionError> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Example: with result Error e and state s, this returns (Error e, s), so no state change
        /// happens on this path.
        /// </summary>
        public override (FSharpResult<FSharpList<Event>, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Sequences a Unit-returning state step and a continuation that produces the event step,
    /// threading the state from the first into the second.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitState<TState> : FSharpFunc<TState, (FSharpResult<FSharpList<Event>, ExecutionError>, TState)>
    {
        /// <summary>
        /// Called with the check's Unit value only when the check is Ok. The state step it returns
        /// runs on the state the check produced.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> famb;

        /// <summary>
        /// The check's state step, which runs first on the incoming state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> ma;

        [DebuggerNonUserCode]
        internal BindUnitState(FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> famb, MState<TState, FSharpResult<Unit, ExecutionError>> ma)
        {
            this.famb = famb;
            this.ma = ma;
        }

        /// <summary>
        /// Trace: for state s0, ma gives (r, s1). If r is Ok, famb yields step m and the answer is
        /// m applied to s1. If r is Error e, the answer is (Error e, s1) and famb is never called.
        /// </summary>
        public override (FSharpResult<FSharpList<Event>, ExecutionError>, TState) Invoke(TState s)
        {
            (FSharpResult<Unit, ExecutionError>, TState) first = ma.State.Invoke(s);
            TState nextState = first.Item2;
            FSharpResult<Unit, ExecutionError> firstResult = first.Item1;
            MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> next;
            // The error has to be rewrapped because the check's result is typed over Unit while
            // this step returns a list of events. The ExecutionError value itself is passed on
            // unchanged.
            if (firstResult.IsError)
            {
                FSharpResult<FSharpList<Event>, ExecutionError> error = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(firstResult.ErrorValue);
                next = new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new ListResultState<TState>(error));
            }
            else
            {
                // The ResultValue of an Ok Unit result is the F# unit value, so the continuation
                // learns nothing from the check beyond its success.
                next = famb.Invoke(firstResult.ResultValue);
            }
            // The second step runs on nextState, not on s, so any state change the check made is
            // kept. On the error path, ListResultState returns nextState as it is.
            return next.State.Invoke(nextState);
        }
    }

    /// <summary>
    /// The Reader function behind enableOperatorDirectionsAccess. For a given environment it pairs
    /// the check with a continuation that holds the command, the builder and that environment.
    /// </summary>
    [Serializable]
    internal sealed class EnableCommandExecution<TState, TEnv> : FSharpFunc<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// The public method's only input, carried into the continuation so the event step can use
        /// it.
        /// </summary>
        public EnableOperatorDirectionsAccessCommand command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder builder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader;

        [DebuggerNonUserCode]
        internal EnableCommandExecution(EnableOperatorDirectionsAccessCommand command, CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader)
        {
            this.command = command;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// The check's Reader is resolved against the environment right away. Neither the check's
        /// state step nor the continuation runs until the returned MState is applied to a state.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnv> environment)
        {
            // The environment is captured here because the continuation is later invoked with Unit
            // only, yet it still needs this environment to produce its step.
            FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> famb = new NowThenEnableContinuation<TState, TEnv>(command, builder, environment);
            MState<TState, FSharpResult<Unit, ExecutionError>> ma = reader.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindUnitState<TState>(famb, ma));
        }
    }

    /// <summary>
    /// Constant state step for the enable path's check: it returns the stored result and leaves the
    /// state untouched. The public method stores Ok(null), and null is the .NET form of F# unit.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultState<TState> : FSharpFunc<TState, (FSharpResult<Unit, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;

        [DebuggerNonUserCode]
        internal UnitResultState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override (FSharpResult<Unit, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Ignores the environment and returns the same stored state step on every call, so the enable
    /// check does not depend on the environment.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultReader<TState, TEnv> : FSharpFunc<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        [DebuggerNonUserCode]
        internal UnitResultReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnv> environment)
        {
            return state;
        }
    }

    /// <summary>
    /// Behaves like UnitResultState, returning its stored result with the state unchanged. The
    /// disable path builds its check from this type.
    /// </summary>
    [Serializable]
    internal sealed class EmptyUnitResultState<TState> : FSharpFunc<TState, (FSharpResult<Unit, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;

        [DebuggerNonUserCode]
        internal EmptyUnitResultState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override (FSharpResult<Unit, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Environment-independent Reader for the disable path's check. disableOperatorDirectionsAccess
    /// invokes it directly on the environment inside its own lambda.
    /// </summary>
    [Serializable]
    internal sealed class EmptyUnitResultReader<TState, TEnv> : FSharpFunc<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        [DebuggerNonUserCode]
        internal EmptyUnitResultReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnv> environment)
        {
            return state;
        }
    }

    /// <summary>
    /// Returns the Now value of the command environment. The disable path uses it so the event time
    /// comes from the environment rather than being read from a clock here.
    /// </summary>
    [Serializable]
    internal sealed class CurrentTimeReader<TEnv> : FSharpFunc<CommandExecutionEnvironment<TEnv>, DateTimeOffset>
    {
        [DebuggerNonUserCode]
        internal CurrentTimeReader()
        {
        }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<TEnv> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        /// <summary>
        /// The class has no fields, so a single instance serves every call for a given TEnv.
        /// </summary>
        internal static readonly CurrentTimeReader<TEnv> Instance = new CurrentTimeReader<TEnv>();
    }

    /// <summary>
    /// Constant state step holding the lifted time result, which leaves the state as it was.
    /// </summary>
    [Serializable]
    internal sealed class TimeResultState<TState> : FSharpFunc<TState, (FSharpResult<DateTimeOffset, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<DateTimeOffset, ExecutionError> result;

        [DebuggerNonUserCode]
        internal TimeResultState(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            this.result = result;
        }

        public override (FSharpResult<DateTimeOffset, ExecutionError>, TState) Invoke(TState s)
        {
            return (result, s);
        }
    }

    /// <summary>
    /// Turns a plain time Reader into a command step: it reads the time from the environment and
    /// wraps it as an Ok result that does not change the state.
    /// </summary>
    [Serializable]
    internal sealed class LiftTimeReader<TState, TEnv> : FSharpFunc<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnv>, DateTimeOffset> ma;

        [DebuggerNonUserCode]
        internal LiftTimeReader(Reader<CommandExecutionEnvironment<TEnv>, DateTimeOffset> ma)
        {
            this.ma = ma;
        }

        public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnv> environment)
        {
            // The time is taken at the moment this Reader is invoked for an environment. On the
            // disable path that happens inside the continuation, after the check has passed.
            DateTimeOffset now = ma.Reader.Invoke(environment);
            // No error can arise here, so this step always yields Ok. The Error branch in
            // DisabledEventState is reached only if it is given a different time step.
            FSharpResult<DateTimeOffset, ExecutionError> result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
            return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new TimeResultState<TState>(result));
        }
    }

    /// <summary>
    /// Maps the time step's result into the event list: Ok time becomes a one-element list, while
    /// an error passes through with its value.
    /// </summary>
    [Serializable]
    internal sealed class DisabledEventState<TState> : FSharpFunc<TState, (FSharpResult<FSharpList<Event>, ExecutionError>, TState)>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

        [DebuggerNonUserCode]
        internal DisabledEventState(MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
        {
            this.state = state;
        }

        /// <summary>
        /// Example: if the time step yields (Ok T, s1), the result is (Ok
        /// [OperatorDirectionsAccessDisabled(T)], s1). If it yields (Error e, s1), the result is
        /// (Error e, s1).
        /// </summary>
        public override (FSharpResult<FSharpList<Event>, ExecutionError>, TState) Invoke(TState s)
        {
            (FSharpResult<DateTimeOffset, ExecutionError>, TState) first = state.State.Invoke(s);
            TState nextState = first.Item2;
            FSharpResult<DateTimeOffset, ExecutionError> timeResult = first.Item1;
            FSharpResult<FSharpList<Event>, ExecutionError> result;
            if (timeResult.IsError)
            {
                result = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(timeResult.ErrorValue);
            }
            else
            {
                DateTimeOffset time = timeResult.ResultValue;
                // Consing onto Empty builds a list that holds exactly one event.
                result = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                    FSharpList<Event>.Cons(Event.NewOperatorDirectionsAccessDisabled(new OperatorDirectionsAccessDisabledEvent(time)), FSharpList<Event>.Empty));
            }
            return (result, nextState);
        }
    }

    /// <summary>
    /// Resolves the time step for the environment and wraps it in DisabledEventState. The mapping
    /// itself runs only when a state is supplied.
    /// </summary>
    [Serializable]
    internal sealed class DisabledEventReader<TState, TEnv> : FSharpFunc<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> ma;

        [DebuggerNonUserCode]
        internal DisabledEventReader(Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> ma)
        {
            this.ma = ma;
        }

        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnv> environment)
        {
            MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> timeState = ma.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new DisabledEventState<TState>(timeState));
        }
    }

    [Serializable]
    internal sealed partial class EnvironmentContinuation<TState, TEnv> : FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// The command-execution builder that disableOperatorDirectionsAccess passes in.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder builder;

        /// <summary>
        /// The environment captured by the public method's lambda, so that the Unit-argument Invoke
        /// can still read the time from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecutionEnvironment<TEnv> environment;

        [DebuggerNonUserCode]
        internal EnvironmentContinuation(CommandExecution.Builder builder, CommandExecutionEnvironment<TEnv> environment)
        {
            this.builder = builder;
            this.environment = environment;
        }

        /// <summary>
        /// Reads the time from the captured environment and turns it into the one
        /// OperatorDirectionsAccessDisabled event.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit unit)
        {
            // This continuation reads the time through CurrentTimeReader, which returns
            // environment.Now.
            Reader<CommandExecutionEnvironment<TEnv>, DateTimeOffset> nowReader =
                new Reader<CommandExecutionEnvironment<TEnv>, DateTimeOffset>(CurrentTimeReader<TEnv>.Instance);
            CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, DateTimeOffset> nowExecution =
                new CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, DateTimeOffset>(
                    new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new LiftTimeReader<TState, TEnv>(nowReader)));
            // The time execution's Reader goes to DisabledEventReader, which maps its result to
            // the event list.
            CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>> eventsExecution =
                new CommandExecution<CommandExecutionEnvironment<TEnv>, TState, ExecutionError, FSharpList<Event>>(
                    new Reader<CommandExecutionEnvironment<TEnv>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(new DisabledEventReader<TState, TEnv>(nowExecution.CommandExecution)));
            // Running the event Reader against the captured environment yields the state step that
            // BindUnitState applies to the state left after the check.
            return eventsExecution.CommandExecution.Reader.Invoke(environment);
        }
    }
}
