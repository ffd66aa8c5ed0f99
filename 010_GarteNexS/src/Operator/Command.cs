/*
 * Builds command-handling steps as function objects with two layers. The outer layer is a reader
 * that takes a CommandExecutionEnvironment and yields an MState; the inner layer is that MState's
 * state function, which takes a state value and returns a result paired with the next state.
 * Constant-result functions lift a fixed Ok or Error into a step that passes state through
 * unchanged, and BindEventsFunction chains a DirectionState-producing step into an event-producing
 * one, stopping at the first error. The disable path reads the environment's Now, runs a Unit step
 * before the time step, and emits one DirectionDisabled event. The enable path binds a prior
 * DirectionState step into EnableDirectionStep, and state is threaded in order so each step sees
 * the state the previous one left.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.S.Operator;

public static partial class Command
{
    internal sealed partial class EventsResultFunction<e, T1, b, c> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>, e>>
    {
        /// <summary>
        /// Stores the fixed result, Ok events or Error, that every Invoke returns;
        /// BindEventsFunction uses it to carry an earlier error over into the events result type.
        /// </summary>
        [DebuggerNonUserCode]
        internal EventsResultFunction(FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError> result)
        {
            Result = result;
        }

        /// <summary>
        /// Returns the stored result and hands back the incoming state untouched, so a
        /// short-circuited error leaves state exactly as the prior step left it.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>, e> Invoke(e s)
        {
            return new ValueTuple<FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>, e>(Result, s);
        }
    }

    [Serializable]
    internal sealed class BindEventsFunction<e, a, b, c> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>, e>>
    {
        /// <summary>
        /// Continuation that turns the DirectionState produced by PreviousState into the next
        /// event-producing step; it is called only when that result is Ok.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<DirectionState, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>> famb;

        /// <summary>
        /// Step run first; its result decides whether famb is called, and its output state is the
        /// input to whatever runs next.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<e, FSharpResult<DirectionState, ExecutionError>> PreviousState;

        [DebuggerNonUserCode]
        internal BindEventsFunction(
            FSharpFunc<DirectionState, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>> famb,
            MState<e, FSharpResult<DirectionState, ExecutionError>> previousState
        )
        {
            this.famb = famb;
            PreviousState = previousState;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>, e> Invoke(
            e s
        )
        {
            // Runs the first step on the incoming state; the state it returns, not s, is what the
            // following step receives.
            ValueTuple<FSharpResult<DirectionState, ExecutionError>, e> previous = PreviousState.State.Invoke(s);
            e nextState = previous.Item2;
            FSharpResult<DirectionState, ExecutionError> previousResult = previous.Item1;
            MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>> next;
            // On Error, famb is skipped and the error is re-wrapped in the events result type,
            // e.g. (Error x, s1) from the first step yields (Error x, s1) overall.
            if (previousResult.IsError)
            {
                next = new MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>(
                    new EventsResultFunction<e, a, b, c>(
                        FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>.NewError(previousResult.ErrorValue)
                    )
                );
            }
            else
            {
                // On Ok, the DirectionState value chooses the next step.
                next = famb.Invoke(previousResult.ResultValue);
            }

            // Both branches end here, so the chosen step always runs on nextState and state stays
            // threaded in order.
            return next.State.Invoke(nextState);
        }
    }

    [Serializable]
    internal sealed class EnableDirectionFunction<e, d, a, b, c> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>>
    {
        /// <summary>
        /// Passed to EnableDirectionStep each time this reader is applied to an environment.
        /// </summary>
        public EnableDirectionCommand<a> command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder Builder;

        /// <summary>
        /// Reader for the step that yields the DirectionState to bind on; it is applied to the same
        /// environment as the step built below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DirectionState, ExecutionError>>> reader;

        [DebuggerNonUserCode]
        internal EnableDirectionFunction(
            EnableDirectionCommand<a> command,
            CommandExecution.Builder builder,
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DirectionState, ExecutionError>>> reader
        )
        {
            this.command = command;
            Builder = builder;
            this.reader = reader;
        }

        public override MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>> Invoke(
            CommandExecutionEnvironment<d> environment
        )
        {
            // EnableDirectionStep is built per call so it receives the same environment the
            // previous step was read from.
            FSharpFunc<DirectionState, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>> func =
                new EnableDirectionStep<e, d, a, b, c>(command, Builder, environment);
            MState<e, FSharpResult<DirectionState, ExecutionError>> previousState =
                reader.Reader.Invoke(environment);
            // No state has been touched yet; both steps run only when the returned MState's state
            // function is invoked.
            return new MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>(new BindEventsFunction<e, a, b, c>(func, previousState));
        }
    }

    /// <summary>
    /// Constant Unit step: Invoke returns the stored result together with the unchanged state.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitResult<e> : FSharpFunc<e, ValueTuple<FSharpResult<Unit, ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> Result;

        [DebuggerNonUserCode]
        internal ReturnUnitResult(FSharpResult<Unit, ExecutionError> result)
        {
            Result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, e> Invoke(e s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, e>(Result, s);
        }
    }

    /// <summary>
    /// Ignores its environment argument and always returns the same stored Unit step, giving a
    /// fixed step the shape of a reader function.
    /// </summary>
    [Serializable]
    internal sealed class ConstantUnitStateReader<e, d> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<e, FSharpResult<Unit, ExecutionError>> State;

        [DebuggerNonUserCode]
        internal ConstantUnitStateReader(MState<e, FSharpResult<Unit, ExecutionError>> state)
        {
            State = state;
        }

        public override MState<e, FSharpResult<Unit, ExecutionError>> Invoke(
            CommandExecutionEnvironment<d> _arg1
        )
        {
            return State;
        }
    }

    /// <summary>
    /// Behaves like ReturnUnitResult: a fixed Unit result with the state passed through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitResultState<e> : FSharpFunc<e, ValueTuple<FSharpResult<Unit, ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> Result;

        [DebuggerNonUserCode]
        internal ReturnUnitResultState(FSharpResult<Unit, ExecutionError> result)
        {
            Result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, e> Invoke(e s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, e>(Result, s);
        }
    }

    /// <summary>
    /// Behaves like ConstantUnitStateReader: the environment is ignored and the stored step is
    /// returned as is.
    /// </summary>
    [Serializable]
    internal sealed class ConstantUnitStateFunction<e, d> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<e, FSharpResult<Unit, ExecutionError>> State;

        [DebuggerNonUserCode]
        internal ConstantUnitStateFunction(MState<e, FSharpResult<Unit, ExecutionError>> state)
        {
            State = state;
        }

        public override MState<e, FSharpResult<Unit, ExecutionError>> Invoke(
            CommandExecutionEnvironment<d> _arg1
        )
        {
            return State;
        }
    }

    /// <summary>
    /// Takes the time from the environment rather than from a system clock, so any timestamp built
    /// from it is whatever Now the environment supplies.
    /// </summary>
    [Serializable]
    internal sealed class CurrentTimeReader<d> : FSharpFunc<CommandExecutionEnvironment<d>, DateTimeOffset>
    {
        [DebuggerNonUserCode]
        internal CurrentTimeReader() { }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<d> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        /// <summary>
        /// The class holds no fields, so one shared instance per type argument d serves every
        /// caller.
        /// </summary>
        internal static readonly CurrentTimeReader<d> Instance = new CurrentTimeReader<d>();
    }

    /// <summary>
    /// Constant time step: returns the stored DateTimeOffset result and leaves the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTimeResult<e> : FSharpFunc<e, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<DateTimeOffset, ExecutionError> Result;

        [DebuggerNonUserCode]
        internal ReturnTimeResult(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            Result = result;
        }

        public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, e> Invoke(
            e s
        )
        {
            return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, e>(Result, s);
        }
    }

    [Serializable]
    internal sealed class TimeReaderState<e, d> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<d>, DateTimeOffset> TimeReader;

        [DebuggerNonUserCode]
        internal TimeReaderState(Reader<CommandExecutionEnvironment<d>, DateTimeOffset> timeReader)
        {
            TimeReader = timeReader;
        }

        public override MState<e, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(
            CommandExecutionEnvironment<d> environment
        )
        {
            // The time is read when this reader is applied to an environment, not when the
            // returned state function later runs, so rerunning that MState reuses the same
            // timestamp.
            DateTimeOffset dateTimeOffset = TimeReader.Reader.Invoke(environment);
            // Reading Now has no failure case here, so this result is always Ok.
            FSharpResult<DateTimeOffset, ExecutionError> state =
                FSharpResult<DateTimeOffset, ExecutionError>.NewOk(dateTimeOffset);
            return new MState<e, FSharpResult<DateTimeOffset, ExecutionError>>(new ReturnTimeResult<e>(state));
        }
    }

    /// <summary>
    /// Runs a Unit step and then a time step, threading state through both, and turns their results
    /// into a single DirectionDisabled event or an error.
    /// </summary>
    [Serializable]
    internal sealed class DisableDirectionStep<e, T1, b, c> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>, e>>
    {
        /// <summary>
        /// Supplies directionValue for the emitted event.
        /// </summary>
        public DisableDirectionCommand<T1> command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<e, FSharpResult<Unit, ExecutionError>> UnitState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<e, FSharpResult<DateTimeOffset, ExecutionError>> TimeState;

        [DebuggerNonUserCode]
        internal DisableDirectionStep(
            DisableDirectionCommand<T1> command,
            MState<e, FSharpResult<Unit, ExecutionError>> unitState,
            MState<e, FSharpResult<DateTimeOffset, ExecutionError>> timeState
        )
        {
            this.command = command;
            UnitState = unitState;
            TimeState = timeState;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>, e> Invoke(
            e s
        )
        {
            // The Unit step runs first, and the time step receives the state it returns.
            ValueTuple<FSharpResult<Unit, ExecutionError>, e> unitStep = UnitState.State.Invoke(s);
            e afterUnit = unitStep.Item2;
            FSharpResult<Unit, ExecutionError> unitResult = unitStep.Item1;
            // The time step runs even when the Unit step failed; its result is checked only
            // afterwards, and its output state is kept either way.
            ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, e> timeStep = TimeState.State.Invoke(afterUnit);
            e afterTime = timeStep.Item2;
            FSharpResult<DateTimeOffset, ExecutionError> timeResult = timeStep.Item1;
            FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError> ce;
            // A Unit error takes precedence; a time error is reported only when the Unit step was
            // Ok.
            if (unitResult.IsError)
            {
                ce = FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>.NewError(
                    unitResult.ErrorValue
                );
            }
            else
            {
                if (timeResult.IsError)
                {
                    ce = FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>.NewError(
                        timeResult.ErrorValue
                    );
                }
                else
                {
                    // With both Ok the result is a one-element list, e.g. direction D at time T
                    // gives [DirectionDisabled(D, T)].
                    DateTimeOffset now = timeResult.ResultValue;
                    ce = FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>.NewOk(
                        FSharpList<Event<T1, b, c>>.Cons(
                            Event<T1, b, c>.NewDirectionDisabled(
                                new DirectionDisabledEvent<T1>(command.directionValue, now)
                            ),
                            FSharpList<Event<T1, b, c>>.Empty
                        )
                    );
                }
            }

            // The state left after the time step is returned on every branch, errors included.
            return new ValueTuple<FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError>, e>(ce, afterTime);
        }
    }

    /// <summary>
    /// Reader form of the disable step: applies both readers to one environment and wraps the
    /// resulting steps in a DisableDirectionStep.
    /// </summary>
    [Serializable]
    internal sealed class DisableDirectionReader<e, d, a, b, c> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>>
    {
        public DisableDirectionCommand<a> command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> UnitReader;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> TimeReader;

        [DebuggerNonUserCode]
        internal DisableDirectionReader(
            DisableDirectionCommand<a> command,
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> unitReader,
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader
        )
        {
            this.command = command;
            UnitReader = unitReader;
            TimeReader = timeReader;
        }

        public override MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>> Invoke(
            CommandExecutionEnvironment<d> environment
        )
        {
            // Both readers get the same environment, so the Unit step and the timestamp come from
            // one CommandExecutionEnvironment.
            MState<e, FSharpResult<Unit, ExecutionError>> unitState = UnitReader.Reader.Invoke(environment);
            MState<e, FSharpResult<DateTimeOffset, ExecutionError>> timeState = TimeReader.Reader.Invoke(environment);
            // Building the step runs nothing; the Unit and time steps run only when its state
            // function is invoked.
            return new MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>(new DisableDirectionStep<e, a, b, c>(command, unitState, timeState));
        }
    }

    [Serializable]
    internal sealed partial class DisableDirectionExecution<TState, RS, D, R, S> : FSharpFunc<DirectionState, MState<TState, FSharpResult<FSharpList<Event<D, R, S>>, ExecutionError>>>
    {
        /// <summary>
        /// Command, builder and environment are captured together at construction and held for the
        /// DirectionState continuation.
        /// </summary>
        public DisableDirectionCommand<D> command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder Builder;
        /// <summary>
        /// Environment fixed at construction; it is not re-read from any reader later.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecutionEnvironment<RS> environment;

        [DebuggerNonUserCode]
        internal DisableDirectionExecution(DisableDirectionCommand<D> command, CommandExecution.Builder builder, CommandExecutionEnvironment<RS> environment)
        {
            // Stores the arguments as given, with no checks, so a null argument is kept as null.
            this.command = command;
            Builder = builder;
            this.environment = environment;
        }
    }
}
