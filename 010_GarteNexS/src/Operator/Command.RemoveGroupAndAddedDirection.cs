/*
 * Turns a group-removal command into its events, and looks up a direction's state. Both produce a
 * function of the environment that returns a state-threading step. For group removal,
 * RemoveGroupExecution applies its two readers to one environment and wraps the resulting steps in
 * RemoveGroupStep. That step runs the removal step, then the timestamp step, and yields either one
 * GroupRemoved event or the first error. addedDirection looks the direction up once and returns an
 * execution that ignores both environment and state, carrying the found DirectionState or a
 * NoDirection error.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
namespace GarteNex.S.Operator;


public static partial class Command
{
    internal sealed partial class RemoveGroupStep<TState, TDirection, TOther, TGroup> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>, TState>>
    {
        /// <summary>
        /// Threads the state through both steps: the timestamp step receives the state the removal
        /// step returned, so the order of the two calls matters to any step that reads what the
        /// other changed.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>, TState> Invoke(TState state)
        {
            var (removal, afterRemoval) = RemovalState.State.Invoke(state);
            // The timestamp step runs even when removal has already failed, so its effect on the
            // state is kept in every outcome.
            var (timestamp, afterTimestamp) = TimestampState.State.Invoke(afterRemoval);
            FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError> result;
            // Removal is checked first, so if both steps fail the removal error is reported and
            // the timestamp error is dropped.
            if (removal.IsError)
            {
                result = FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>.NewError(removal.ErrorValue);
            }
            else if (timestamp.IsError)
            {
                result = FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>.NewError(timestamp.ErrorValue);
            }
            else
            {
                // On success the result is a one-element list: a GroupRemoved event built from
                // command.xa and the timestamp the timestamp step produced.
                var removed = Event<TDirection, TOther, TGroup>.NewGroupRemoved(new GroupRemovedEvent<TGroup>(command.xa, timestamp.ResultValue));
                result = FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>.NewOk(
                    FSharpList<Event<TDirection, TOther, TGroup>>.Cons(removed, FSharpList<Event<TDirection, TOther, TGroup>>.Empty));
            }
            // The state after both steps is returned whether the result is Ok or Error.
            return (result, afterTimestamp);
        }
    }

    /// <summary>
    /// Function from the command environment to a deferred state step. Invoking it only sets up
    /// that step; the state is not touched until the returned MState runs.
    /// </summary>
    [Serializable]
    internal sealed class RemoveGroupExecution<TState, TEnvironment, TDirection, TOther, TGroup> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>>>
    {
        public RemoveGroupCommand<TGroup> command;
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> RemovalReader;
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> TimestampReader;

        internal RemoveGroupExecution(
            RemoveGroupCommand<TGroup> command,
            Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> removalReader,
            Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> timestampReader)
        {
            this.command = command;
            RemovalReader = removalReader;
            TimestampReader = timestampReader;
        }

        /// <summary>
        /// Both readers see the same environment, and both are applied before any state step runs.
        /// Their outputs are combined by RemoveGroupStep in removal-then-timestamp order.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            var removalState = RemovalReader.Reader.Invoke(environment);
            var timestampState = TimestampReader.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event<TDirection, TOther, TGroup>>, ExecutionError>>(
                new RemoveGroupStep<TState, TDirection, TOther, TGroup>(command, removalState, timestampState));
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DirectionCommands
    {
        /// <summary>
        /// The directions lookup happens here, against the state passed in, not when the returned
        /// execution runs. Later changes to that map are not seen by the execution. For example, if
        /// direction is absent now, the execution yields NoDirection even if the direction is added
        /// before it is run.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static CommandExecution<TEnvironment, TState, ExecutionError, DirectionState> addedDirection<TDirection, TOther, TGroup, TEnvironment, TState>(State<TDirection, TOther, TGroup> state, TDirection direction)
        {
            // A hit produces an Ok result fixed at this moment. Neither the environment nor the
            // threaded state affects it.
            if (state.directions.TryGetValue(direction, out DirectionState directionState))
            {
                var okResult = FSharpResult<DirectionState, ExecutionError>.NewOk(directionState);
                var okState = new MState<TState, FSharpResult<DirectionState, ExecutionError>>(new OkResultFunction<TState>(okResult));
                return new CommandExecution<TEnvironment, TState, ExecutionError, DirectionState>(
                    new Reader<TEnvironment, MState<TState, FSharpResult<DirectionState, ExecutionError>>>(new OkStateFunction<TEnvironment, TState>(okState)));
            }
            // A miss is reported as ExecutionError.NoDirection rather than thrown.
            var errorResult = FSharpResult<DirectionState, ExecutionError>.NewError(ExecutionError.NoDirection);
            var errorState = new MState<TState, FSharpResult<DirectionState, ExecutionError>>(new ErrorResultFunction<TState>(errorResult));
            return new CommandExecution<TEnvironment, TState, ExecutionError, DirectionState>(
                new Reader<TEnvironment, MState<TState, FSharpResult<DirectionState, ExecutionError>>>(new ErrorStateFunction<TEnvironment, TState>(errorState)));
        }

        /// <summary>
        /// State step that returns the stored Ok result and hands the incoming state back
        /// unchanged, so it can sit inside a larger state computation without side effects.
        /// </summary>
        [Serializable]
        internal sealed class OkResultFunction<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DirectionState, ExecutionError>, TState>>
        {
            public FSharpResult<DirectionState, ExecutionError> OkResult;

            internal OkResultFunction(FSharpResult<DirectionState, ExecutionError> okResult)
            {
                OkResult = okResult;
            }

            public override ValueTuple<FSharpResult<DirectionState, ExecutionError>, TState> Invoke(TState state)
            {
                return (OkResult, state);
            }
        }

        /// <summary>
        /// Reader that ignores its environment and always returns the same prebuilt Ok state step.
        /// </summary>
        [Serializable]
        internal sealed class OkStateFunction<TEnvironment, TState> : FSharpFunc<TEnvironment, MState<TState, FSharpResult<DirectionState, ExecutionError>>>
        {
            public MState<TState, FSharpResult<DirectionState, ExecutionError>> OkState;

            internal OkStateFunction(MState<TState, FSharpResult<DirectionState, ExecutionError>> okState)
            {
                OkState = okState;
            }

            public override MState<TState, FSharpResult<DirectionState, ExecutionError>> Invoke(TEnvironment environment)
            {
                return OkState;
            }
        }

        /// <summary>
        /// Same shape as OkResultFunction but holding the NoDirection error; the incoming state is
        /// passed through untouched.
        /// </summary>
        [Serializable]
        internal sealed class ErrorResultFunction<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DirectionState, ExecutionError>, TState>>
        {
            public FSharpResult<DirectionState, ExecutionError> ErrorResult;

            internal ErrorResultFunction(FSharpResult<DirectionState, ExecutionError> errorResult)
            {
                ErrorResult = errorResult;
            }

            public override ValueTuple<FSharpResult<DirectionState, ExecutionError>, TState> Invoke(TState state)
            {
                return (ErrorResult, state);
            }
        }

        /// <summary>
        /// Reader that ignores its environment and always returns the prebuilt error step, so a
        /// missing direction fails the same way in any environment.
        /// </summary>
        [Serializable]
        internal sealed class ErrorStateFunction<TEnvironment, TState> : FSharpFunc<TEnvironment, MState<TState, FSharpResult<DirectionState, ExecutionError>>>
        {
            public MState<TState, FSharpResult<DirectionState, ExecutionError>> ErrorState;

            internal ErrorStateFunction(MState<TState, FSharpResult<DirectionState, ExecutionError>> errorState)
            {
                ErrorState = errorState;
            }

            public override MState<TState, FSharpResult<DirectionState, ExecutionError>> Invoke(TEnvironment environment)
            {
                return ErrorState;
            }
        }
    }
}
