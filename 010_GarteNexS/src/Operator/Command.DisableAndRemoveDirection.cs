/*
 * Builds the command executions that disable and remove a direction as functions in two stages:
 * each takes a CommandExecutionEnvironment and returns an MState step, and that step takes a state
 * value and returns a result paired with the next state. For disabling, an environment function
 * reads the direction's state. A bind step runs that read first and hands its DirectionState to
 * the disable execution only on success, forwarding any error. For removal, the direction read and
 * a time read run one after another on the threaded state, and one DirectionRemoved event carrying
 * the timestamp is produced when both succeed. The smaller classes lift constant results and
 * environment time lookups into these two stages.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.S.Operator;

public static partial class Command
{
    internal sealed partial class DisableDirectionExecution<TState, RS, D, R, S>
        : FSharpFunc<DirectionState, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>>
    {
        /// <summary>
        /// Decides from the already-read DirectionState whether disabling may go ahead. It then
        /// combines the check, a clock read and the disable reader into one execution and applies
        /// it to the captured environment; the MState it returns has not yet touched any state.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>> Invoke(DirectionState state)
        {
            CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, Unit> enabledCheck;
            // An enabled direction yields an Ok unit check, while an already disabled one yields
            // DirectionAlreadyDisabled, so disabling twice ends in an error instead of events.
            if (state.isEnabled)
            {
                // Unit is passed as null, which is how the F# unit value is represented.
                FSharpResult<Unit, ExecutionError> ok = FSharpResult<Unit, ExecutionError>.NewOk(null);
                MState<TState, FSharpResult<Unit, ExecutionError>> okState =
                    new MState<TState, FSharpResult<Unit, ExecutionError>>(new ReturnUnitResult<TState>(ok));
                enabledCheck = new CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, Unit>(
                    new Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<Unit, ExecutionError>>>(
                        new ConstantUnitStateReader<TState, RS>(okState)));
            }
            else
            {
                FSharpResult<Unit, ExecutionError> error = FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.DirectionAlreadyDisabled);
                MState<TState, FSharpResult<Unit, ExecutionError>> errorState =
                    new MState<TState, FSharpResult<Unit, ExecutionError>>(new ReturnUnitResultState<TState>(error));
                enabledCheck = new CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, Unit>(
                    new Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<Unit, ExecutionError>>>(
                        new ConstantUnitStateFunction<TState, RS>(errorState)));
            }

            // The time is taken from the environment through the shared CurrentTimeReader instance
            // and wrapped so it can sit beside the check as a step in the same execution.
            Reader<CommandExecutionEnvironment<RS>, DateTimeOffset> timeReader =
                new Reader<CommandExecutionEnvironment<RS>, DateTimeOffset>(CurrentTimeReader<RS>.Instance);
            CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, DateTimeOffset> now =
                new CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, DateTimeOffset>(
                    new Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
                        new TimeReaderState<TState, RS>(timeReader)));

            // The command, the enabled check and the time step are combined by
            // DisableDirectionReader, with the check supplied before the time step.
            CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, FSharpList<Event<D, R, S>>> execution =
                new CommandExecution<CommandExecutionEnvironment<RS>, TState, ExecutionError, FSharpList<Event<D, R, S>>>(
                    new Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>>(
                        new DisableDirectionReader<TState, RS, D, R, S>(command, enabledCheck.CommandExecution, now.CommandExecution)));

            // Running the reader here fixes the environment; the caller still has to invoke the
            // returned MState with a state to obtain the events.
            return execution.CommandExecution.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// An MState step that returns a stored result and passes the incoming state through unchanged;
    /// BindResultContinuation uses it to carry an error forward without running anything further.
    /// </summary>
    internal sealed class ResultWithState<TState, D, R, S>
        : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState>>
    {
        public FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError> Result;

        internal ResultWithState(FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError> result)
        {
            Result = result;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState>(Result, state);
        }
    }

    /// <summary>
    /// Sequences two state steps: it runs Previous, and only if that produced a DirectionState does
    /// it call Continuation to build the next step, threading the state from one to the other.
    /// </summary>
    internal sealed class BindResultContinuation<TState, D, R, S>
        : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState>>
    {
        public FSharpFunc<DirectionState, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>> Continuation;

        /// <summary>
        /// The step whose DirectionState result decides whether Continuation is called at all.
        /// </summary>
        public MState<TState, FSharpResult<DirectionState, ExecutionError>> Previous;

        internal BindResultContinuation(
            FSharpFunc<DirectionState, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>> continuation,
            MState<TState, FSharpResult<DirectionState, ExecutionError>> previous)
        {
            Continuation = continuation;
            Previous = previous;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState> Invoke(TState state)
        {
            // Previous always runs first on the incoming state, so any change it makes to the
            // state is seen by the continuation's step.
            ValueTuple<FSharpResult<DirectionState, ExecutionError>, TState> previousStep = Previous.State.Invoke(state);
            FSharpResult<DirectionState, ExecutionError> previousResult = previousStep.Item1;
            TState afterPrevious = previousStep.Item2;

            MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>> next;
            // On error the continuation is never invoked and the error value is rewrapped for the
            // event-list result type; for example Error e with state s1 from Previous ends as
            // (Error e, s1).
            if (previousResult.IsError)
            {
                FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError> error =
                    FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>.NewError(previousResult.ErrorValue);
                next = new MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>(
                    new ResultWithState<TState, D, R, S>(error));
            }
            else
            {
                next = Continuation.Invoke(previousResult.ResultValue);
            }

            // Both branches run on afterPrevious, so the final state is the one left by Previous
            // plus whatever the continuation's step changes.
            return next.State.Invoke(afterPrevious);
        }
    }

    /// <summary>
    /// Environment stage of disabling: given an environment, it pairs the direction-state read with
    /// a disable continuation that captures that same environment.
    /// </summary>
    internal sealed class DisableDirectionEnvironmentFunc<TState, RS, D, R, S>
        : FSharpFunc<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>>
    {
        public DisableDirectionCommand<D> command;

        public CommandExecution.Builder ExecutionBuilder;

        public Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DirectionState, ExecutionError>>> reader;

        internal DisableDirectionEnvironmentFunc(
            DisableDirectionCommand<D> command,
            CommandExecution.Builder builder,
            Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DirectionState, ExecutionError>>> reader)
        {
            this.command = command;
            ExecutionBuilder = builder;
            this.reader = reader;
        }

        public override MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>> Invoke(CommandExecutionEnvironment<RS> environment)
        {
            // The continuation is built before any state exists; it receives the command, builder
            // and environment so the DirectionState read later can be turned into events.
            FSharpFunc<DirectionState, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>> continuation =
                new DisableDirectionExecution<TState, RS, D, R, S>(command, ExecutionBuilder, environment);
            // Only the environment stage of the direction reader runs here; its state stage runs
            // later inside BindResultContinuation.
            MState<TState, FSharpResult<DirectionState, ExecutionError>> directionState = reader.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>(
                new BindResultContinuation<TState, D, R, S>(continuation, directionState));
        }
    }

    /// <summary>
    /// Projects the current time out of the environment. It keeps no fields, so one shared Instance
    /// per RS serves every call.
    /// </summary>
    internal sealed class NowSelector<RS> : FSharpFunc<CommandExecutionEnvironment<RS>, DateTimeOffset>
    {
        internal NowSelector()
        {
        }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<RS> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        internal static readonly NowSelector<RS> Instance = new NowSelector<RS>();
    }

    /// <summary>
    /// State step that returns the stored date result and leaves the state untouched.
    /// </summary>
    internal sealed class OkDateTimeState<TState>
        : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
    {
        public FSharpResult<DateTimeOffset, ExecutionError> Result;

        internal OkDateTimeState(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            Result = result;
        }

        public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(Result, state);
        }
    }

    /// <summary>
    /// Lifts a plain environment-to-time reader into the execution shape, always as Ok, so this
    /// time read never contributes an error.
    /// </summary>
    internal sealed class DateTimeReaderMapper<TState, RS>
        : FSharpFunc<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        public Reader<CommandExecutionEnvironment<RS>, DateTimeOffset> Reader;

        internal DateTimeReaderMapper(Reader<CommandExecutionEnvironment<RS>, DateTimeOffset> reader)
        {
            Reader = reader;
        }

        public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<RS> environment)
        {
            // The time is read when the environment is applied, not when the state step later
            // runs, so every run of the returned MState reports the same instant.
            DateTimeOffset now = Reader.Reader.Invoke(environment);
            FSharpResult<DateTimeOffset, ExecutionError> result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
            return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new OkDateTimeState<TState>(result));
        }
    }

    /// <summary>
    /// State step for removal: runs the direction read and then the time read on the threaded state
    /// and turns both results into the removal events.
    /// </summary>
    internal sealed class RemoveDirectionExecution<TState, D, R, S>
        : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState>>
    {
        public RemoveDirectionCommand<D> command;

        public MState<TState, FSharpResult<DirectionState, ExecutionError>> DirectionStep;

        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> TimeStep;

        internal RemoveDirectionExecution(
            RemoveDirectionCommand<D> command,
            MState<TState, FSharpResult<DirectionState, ExecutionError>> directionStep,
            MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> timeStep)
        {
            this.command = command;
            DirectionStep = directionStep;
            TimeStep = timeStep;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState> Invoke(TState state)
        {
            ValueTuple<FSharpResult<DirectionState, ExecutionError>, TState> directionStep = DirectionStep.State.Invoke(state);
            FSharpResult<DirectionState, ExecutionError> directionResult = directionStep.Item1;
            // The time step runs on the state left by the direction step even when the direction
            // read failed, so its state effects are kept in either case.
            ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> timeStep = TimeStep.State.Invoke(directionStep.Item2);
            FSharpResult<DateTimeOffset, ExecutionError> timeResult = timeStep.Item1;

            FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError> result;
            // A direction error takes precedence over a time error; an event is produced only when
            // both results are Ok.
            if (directionResult.IsError)
            {
                result = FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>.NewError(directionResult.ErrorValue);
            }
            else if (timeResult.IsError)
            {
                result = FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>.NewError(timeResult.ErrorValue);
            }
            else
            {
                // Success gives a one-element list, a DirectionRemoved event built from the
                // command's direction value and the time read, for example [DirectionRemoved(d,
                // t)].
                result = FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>.NewOk(
                    FSharpList<Event<D, R, S>>.Cons(
                        Event<D, R, S>.NewDirectionRemoved(new DirectionRemovedEvent<D>(command.directionValue, timeResult.ResultValue)),
                        FSharpList<Event<D, R, S>>.Empty));
            }

            // The returned state is the one after the time step, on success and on error alike.
            return new ValueTuple<FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>, TState>(result, timeStep.Item2);
        }
    }

    /// <summary>
    /// Environment stage of removal: applies the same environment to both readers and joins the
    /// resulting steps into one RemoveDirectionExecution.
    /// </summary>
    internal sealed class RemoveDirectionReaderFunc<TState, RS, D, R, S>
        : FSharpFunc<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>>
    {
        public RemoveDirectionCommand<D> command;

        public Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DirectionState, ExecutionError>>> DirectionReader;

        public Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> TimeReader;

        internal RemoveDirectionReaderFunc(
            RemoveDirectionCommand<D> command,
            Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DirectionState, ExecutionError>>> directionReader,
            Reader<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader)
        {
            this.command = command;
            DirectionReader = directionReader;
            TimeReader = timeReader;
        }

        public override MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>> Invoke(CommandExecutionEnvironment<RS> environment)
        {
            // Both readers' environment stages run here, direction first, before any state is
            // supplied; their state stages run later, in RemoveDirectionExecution.
            MState<TState, FSharpResult<DirectionState, ExecutionError>> directionStep = DirectionReader.Reader.Invoke(environment);
            MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> timeStep = TimeReader.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>(
                new RemoveDirectionExecution<TState, D, R, S>(command, directionStep, timeStep));
        }
    }

    /// <summary>
    /// Unit counterpart of ResultWithState: returns the stored Ok or error unit result with the
    /// state unchanged.
    /// </summary>
    internal sealed class UnitResultState<TState>
        : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> Result;

        internal UnitResultState(FSharpResult<Unit, ExecutionError> result)
        {
            Result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(Result, state);
        }
    }

    /// <summary>
    /// Ignores the environment and returns the same stored MState instance on every call, lifting a
    /// fixed unit step into the reader shape.
    /// </summary>
    internal sealed class ConstantStateReader<TState, RS>
        : FSharpFunc<CommandExecutionEnvironment<RS>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> State;

        internal ConstantStateReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            State = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<RS> _)
        {
            return State;
        }
    }
}
