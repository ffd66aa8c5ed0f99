/*
 * Builds the command that takes away export access as a chain of function objects: readers that
 * take the command environment and return state functions. BindUnitReader pairs a constant unit
 * step with a continuation that captures the environment. BindUnitStateExport runs that first step
 * and, on Ok, calls the continuation. The continuation reads Now from the captured environment and
 * produces a step that emits a single ExportAccessDisabled event. Every step returns the state it
 * was given without changing it, and the environment must be supplied to the reader before any
 * state is run.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Access
{
    public static partial class CommandModule
    {
        /// <summary>
        /// Takes away export access: a check that always passes, then one ExportAccessDisabled event stamped with the environment's time.
        /// </summary>
        public static CommandExecution<CommandExecutionEnvironment<TPartitionId>, TState, ExecutionError, FSharpList<Event>> disableExportAccess<TState, TPartitionId>() =>
            new CommandExecution<CommandExecutionEnvironment<TPartitionId>, TState, ExecutionError, FSharpList<Event>>(
                new Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                    new BindUnitReader<TState, TPartitionId>(CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitReaderExport<TState, TPartitionId>(new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultStateExport<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

        internal sealed partial class DisableExportAccessContinuation<TState, TPartitionId> : FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit unit)
            {
                // Wraps the shared NowOfEnvironment instance so the timestamp comes from the
                // environment's Now property.
                var now = new Reader<CommandExecutionEnvironment<TPartitionId>, DateTimeOffset>(NowOfEnvironment<TPartitionId>.Instance);
                // Lifts the plain timestamp reader into a command execution whose result is always
                // Ok, via NowExecutionReader.
                var nowExecution = new CommandExecution<CommandExecutionEnvironment<TPartitionId>, TState, ExecutionError, DateTimeOffset>(
                    new Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
                        new NowExecutionReader<TState, TPartitionId>(now)));
                // Feeds the timestamp execution into ExportAccessDisabledReader, which maps
                // Ok(now) to a one-event list and passes errors through.
                var events = new CommandExecution<CommandExecutionEnvironment<TPartitionId>, TState, ExecutionError, FSharpList<Event>>(
                    new Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                        new ExportAccessDisabledReader<TState, TPartitionId>(nowExecution.CommandExecution)));
                // The reader is applied here rather than returned, which turns the captured
                // environment into the state function that BindUnitStateExport then runs on the
                // first step's output state.
                return events.CommandExecution.Reader.Invoke(environment);
            }
        }

        /// <summary>
        /// State function that returns a fixed event-list result and passes the state through
        /// unchanged; it carries the first step's error without calling the continuation.
        /// </summary>
        internal sealed class EventResultState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
        {
            public FSharpResult<FSharpList<Event>, ExecutionError> result;

            internal EventResultState(FSharpResult<FSharpList<Event>, ExecutionError> result)
            {
                this.result = result;
            }

            public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(result, state);
            }
        }

        /// <summary>
        /// Sequences a unit-producing step and the continuation, threading the first step's output
        /// state into whichever step runs next.
        /// </summary>
        internal sealed class BindUnitStateExport<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
        {
            /// <summary>
            /// Produces the event step once the first step succeeds.
            /// </summary>
            public FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation;
            /// <summary>
            /// The unit step that decides whether the continuation runs.
            /// </summary>
            public MState<TState, FSharpResult<Unit, ExecutionError>> first;

            internal BindUnitStateExport(FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation, MState<TState, FSharpResult<Unit, ExecutionError>> first)
            {
                this.continuation = continuation;
                this.first = first;
            }

            public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState state)
            {
                // Runs the first step; below, nextState rather than state must be passed on, so
                // the steps see the state in order.
                var (result, nextState) = first.State.Invoke(state);
                MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> next;
                // An error short-circuits: its value is rewrapped in the event-list result type
                // and the continuation is never invoked. With the constant Ok that
                // disableExportAccess supplies, this branch is not taken.
                if (result.IsError)
                {
                    var error = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue);
                    next = new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new EventResultState<TState>(error));
                }
                else
                {
                    // ResultValue is unit here, and the continuation ignores it.
                    next = continuation.Invoke(result.ResultValue);
                }
                // Runs the chosen step on the first step's output. For example, state S goes in,
                // the first step returns S unchanged, and the event step returns its events
                // together with S.
                return next.State.Invoke(nextState);
            }
        }

        /// <summary>
        /// Reader half of the bind: given an environment, it builds the continuation around that
        /// environment and resolves the first step, but runs nothing against state yet.
        /// </summary>
        internal sealed class BindUnitReader<TState, TPartitionId> : FSharpFunc<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            /// <summary>
            /// Stored only to be handed to the continuation.
            /// </summary>
            public CommandExecution.Builder builder;
            public Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader;

            internal BindUnitReader(CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader)
            {
                this.builder = builder;
                this.reader = reader;
            }

            public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TPartitionId> environment)
            {
                // The continuation captures this environment and later uses it for the timestamp.
                FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation = new DisableExportAccessContinuation<TState, TPartitionId>(builder, environment);
                // The first step is resolved against the same environment, so both steps see one
                // environment.
                var first = reader.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindUnitStateExport<TState>(continuation, first));
            }
        }

        /// <summary>
        /// State function that returns a fixed unit result and leaves the state unchanged;
        /// disableExportAccess gives it Ok, so the check passes.
        /// </summary>
        internal sealed class UnitResultStateExport<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> result;

            internal UnitResultStateExport(FSharpResult<Unit, ExecutionError> result)
            {
                this.result = result;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, state);
            }
        }

        /// <summary>
        /// Reader that ignores the environment and returns the same state function on every call,
        /// so the first step does not depend on the environment.
        /// </summary>
        internal sealed class ConstantUnitReaderExport<TState, TPartitionId> : FSharpFunc<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> state;

            internal ConstantUnitReaderExport(MState<TState, FSharpResult<Unit, ExecutionError>> state)
            {
                this.state = state;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TPartitionId> environment)
            {
                return state;
            }
        }

        /// <summary>
        /// Same shape as UnitResultStateExport: a fixed unit result, with the state passed through
        /// unchanged.
        /// </summary>
        internal sealed class GuardResultState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> result;

            internal GuardResultState(FSharpResult<Unit, ExecutionError> result)
            {
                this.result = result;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, state);
            }
        }

        /// <summary>
        /// Same shape as ConstantUnitReaderExport: it ignores the environment and returns its
        /// stored state function.
        /// </summary>
        internal sealed class ConstantGuardReader<TState, TPartitionId> : FSharpFunc<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> state;

            internal ConstantGuardReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
            {
                this.state = state;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TPartitionId> environment)
            {
                return state;
            }
        }

        /// <summary>
        /// Stateless projection of the environment's Now. Because it holds no fields, one shared
        /// Instance per TPartitionId is enough.
        /// </summary>
        internal sealed class NowOfEnvironment<TPartitionId> : FSharpFunc<CommandExecutionEnvironment<TPartitionId>, DateTimeOffset>
        {
            internal static readonly NowOfEnvironment<TPartitionId> Instance = new NowOfEnvironment<TPartitionId>();

            internal NowOfEnvironment()
            {
            }

            public override DateTimeOffset Invoke(CommandExecutionEnvironment<TPartitionId> commandExecutionEnvironment)
            {
                return commandExecutionEnvironment.Now;
            }
        }

        /// <summary>
        /// Returns a fixed timestamp result with the state unchanged. The timestamp is fixed when
        /// NowExecutionReader builds this object, not when the state runs.
        /// </summary>
        internal sealed class NowResultStateExport<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
        {
            public FSharpResult<DateTimeOffset, ExecutionError> result;

            internal NowResultStateExport(FSharpResult<DateTimeOffset, ExecutionError> result)
            {
                this.result = result;
            }

            public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(result, state);
            }
        }

        /// <summary>
        /// Reads the timestamp once, when the environment is supplied, and freezes it into the
        /// returned state function, always as Ok.
        /// </summary>
        internal sealed class NowExecutionReader<TState, TPartitionId> : FSharpFunc<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
        {
            public Reader<CommandExecutionEnvironment<TPartitionId>, DateTimeOffset> now;

            internal NowExecutionReader(Reader<CommandExecutionEnvironment<TPartitionId>, DateTimeOffset> now)
            {
                this.now = now;
            }

            public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TPartitionId> environment)
            {
                // The read happens here, at reader time; running the returned state function again
                // reuses this value.
                DateTimeOffset value = now.Reader.Invoke(environment);
                var result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(value);
                return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new NowResultStateExport<TState>(result));
            }
        }

        /// <summary>
        /// Maps the timestamp step's result to the command's events, threading that step's output
        /// state.
        /// </summary>
        internal sealed class ExportAccessDisabledState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
        {
            public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

            internal ExportAccessDisabledState(MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
            {
                this.state = state;
            }

            public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState s)
            {
                // Runs the timestamp step first, so its output state is the one this step returns.
                var (result, nextState) = state.State.Invoke(s);
                FSharpResult<FSharpList<Event>, ExecutionError> events;
                // On error only the result type changes, and no event is produced.
                if (result.IsError)
                {
                    events = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue);
                }
                else
                {
                    DateTimeOffset now = result.ResultValue;
                    // Builds a list of exactly one ExportAccessDisabled event stamped with the
                    // timestamp; for example, Ok(t) becomes Ok([ExportAccessDisabled(t)]).
                    events = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                        FSharpList<Event>.Cons(Event.NewExportAccessDisabled(new ExportAccessDisabledEvent(now)), FSharpList<Event>.Empty));
                }
                // Returns the events paired with the timestamp step's output state, which that
                // step leaves as it was given.
                return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(events, nextState);
            }
        }

        /// <summary>
        /// Reader that resolves the timestamp execution for an environment and wraps the result in
        /// ExportAccessDisabledState.
        /// </summary>
        internal sealed class ExportAccessDisabledReader<TState, TPartitionId> : FSharpFunc<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            public Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> nowExecution;

            internal ExportAccessDisabledReader(Reader<CommandExecutionEnvironment<TPartitionId>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> nowExecution)
            {
                this.nowExecution = nowExecution;
            }

            public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TPartitionId> environment)
            {
                // The timestamp is read at this call, through NowExecutionReader.
                var now = nowExecution.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new ExportAccessDisabledState<TState>(now));
            }
        }

        internal sealed partial class DisableExportAccessContinuation<TState, TPartitionId> : FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            public CommandExecution.Builder bii;
            public CommandExecutionEnvironment<TPartitionId> environment;

            /// <summary>
            /// Called by BindUnitReader once per environment.
            /// </summary>
            internal DisableExportAccessContinuation(CommandExecution.Builder builder, CommandExecutionEnvironment<TPartitionId> environment)
            {
                bii = builder;
                // This environment is the one Invoke reads for the event timestamp.
                this.environment = environment;
            }
        }
    }
}
