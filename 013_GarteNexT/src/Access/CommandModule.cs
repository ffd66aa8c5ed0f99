/*
 * Builds the command execution for updating access to calls on any list: a reader over the command
 * environment that yields a state step, which on success holds one AnyListCallsAccessUpdated
 * event. updateAnyListCallsAccess pairs a check that always yields Ok with ThenEvents. ThenEvents
 * runs that check through BindEvents and, only on Ok, continues into EventsAt. EventsAt lifts the
 * environment's Now into a step and hands it to AnyListCallsAccessUpdated. An error stops each
 * bind so no later step runs, and the state is threaded through every step but none of these
 * helpers changes it, so a run started on state s ends with s.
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
        /// Sets which of anyone's calls may be listed: a check that always passes, then one
        /// AnyListCallsAccessUpdated event stamped with the environment's time.
        /// </summary>
        public static CommandExecution<CommandExecutionEnvironment<TCommand>, TState, ExecutionError, FSharpList<Event>> updateAnyListCallsAccess<TState, TCommand>(UpdateAnyListCallsAccessCommand command) =>
            new CommandExecution<CommandExecutionEnvironment<TCommand>, TState, ExecutionError, FSharpList<Event>>(
                new Reader<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                    ThenEvents<TState, TCommand>(CommandExecutionBuilder.commandExecution,
                        new Reader<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<Unit, ExecutionError>>>(
                            Constant<TState, TCommand>(Return<TState, FSharpResult<Unit, ExecutionError>>(FSharpResult<Unit, ExecutionError>.NewOk(null)))),
                        command)));

        /// Runs the given step, then reads the current time and builds the resulting events
        internal static FSharpFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> ThenEvents<TState, TCommand>(
            CommandExecution.Builder builder,
            Reader<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader,
            UpdateAnyListCallsAccessCommand command)
        {
            // Given an environment, the returned function builds the check step at once, but
            // EventsAt, and with it the time lookup, runs only later, inside the state function
            // that BindEvents returns.
            return FuncConvert.FromFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment =>
            {
                // The unit argument is discarded, so the null that stands for F# Unit in C# passes
                // through harmlessly; environment and command are captured by the closure.
                FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation =
                    FuncConvert.FromFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(_ => EventsAt<TState, TCommand>(environment, command));
                // The check gets the same environment that EventsAt will later use, so both parts
                // see one environment.
                MState<TState, FSharpResult<Unit, ExecutionError>> step = reader.Reader.Invoke(environment);
                // BindEvents runs the check on the incoming state first and passes the state it
                // returns on to the continuation, so the events are built against the state the
                // check left.
                return BindEvents(continuation, step);
            });
        }

        /// Reads the current time from the environment and builds the resulting events
        private static MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> EventsAt<TState, TCommand>(CommandExecutionEnvironment<TCommand> environment, UpdateAnyListCallsAccessCommand command)
        {
            // Only wraps the function that reads environment.Now; no time is read here.
            Reader<CommandExecutionEnvironment<TCommand>, DateTimeOffset> now =
                new Reader<CommandExecutionEnvironment<TCommand>, DateTimeOffset>(Now<TCommand>());
            // Lift turns the time lookup into a step that always yields Ok and leaves the state
            // alone, giving it the result-and-state shape AnyListCallsAccessUpdated expects.
            CommandExecution<CommandExecutionEnvironment<TCommand>, TState, ExecutionError, DateTimeOffset> nowExecution =
                new CommandExecution<CommandExecutionEnvironment<TCommand>, TState, ExecutionError, DateTimeOffset>(
                    new Reader<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(Lift<TState, TCommand>(now)));
            // Joins the command's fields with the time step into the reader that builds the event
            // list.
            CommandExecution<CommandExecutionEnvironment<TCommand>, TState, ExecutionError, FSharpList<Event>> events =
                new CommandExecution<CommandExecutionEnvironment<TCommand>, TState, ExecutionError, FSharpList<Event>>(
                    new Reader<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(AnyListCallsAccessUpdated<TState, TCommand>(command, nowExecution.CommandExecution)));
            // Runs that reader with the environment captured in ThenEvents; BindEvents then runs
            // the returned step on the state left by the check.
            return events.CommandExecution.Reader.Invoke(environment);
        }

        /// Runs a step and, unless it failed, continues with the given continuation
        internal static MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> BindEvents<TState>(
            FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation,
            MState<TState, FSharpResult<Unit, ExecutionError>> step)
        {
            // Only builds a new state function; neither step runs until it is invoked with a
            // state.
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(
                FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>(state =>
                {
                    (FSharpResult<Unit, ExecutionError> result, TState next) = step.State.Invoke(state);
                    // On error the error is rewrapped as a list-typed result and the continuation
                    // is skipped, so no time is read and no events are built. For the check built
                    // in updateAnyListCallsAccess, which is always Ok, the continuation is taken.
                    MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> following = result.IsError
                        ? Return<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue))
                        : continuation.Invoke(result.ResultValue);
                    // Runs the chosen step on the state returned by the first one, keeping state
                    // changes in order across both.
                    return following.State.Invoke(next);
                }));
        }

        /// Returns the given result and leaves the state unchanged
        internal static MState<TState, TResult> Return<TState, TResult>(TResult result)
        {
            // Pairs the fixed result with the incoming state: Return(Ok(x)) run on state s gives
            // (Ok(x), s).
            return new MState<TState, TResult>(FuncConvert.FromFunc<TState, ValueTuple<TResult, TState>>(state => (result, state)));
        }

        /// Ignores the environment and yields the given step
        internal static FSharpFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<Unit, ExecutionError>>> Constant<TState, TCommand>(
            MState<TState, FSharpResult<Unit, ExecutionError>> step)
        {
            // Every environment gets the same step object.
            return FuncConvert.FromFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<Unit, ExecutionError>>>(_ => step);
        }

        /// Reads the current time from the environment
        internal static FSharpFunc<CommandExecutionEnvironment<TCommand>, DateTimeOffset> Now<TCommand>()
        {
            // The time is read each time this function is invoked, not when it is created.
            return FuncConvert.FromFunc<CommandExecutionEnvironment<TCommand>, DateTimeOffset>(environment => environment.Now);
        }

        /// Turns an environment reader into a step that always succeeds
        internal static FSharpFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> Lift<TState, TCommand>(
            Reader<CommandExecutionEnvironment<TCommand>, DateTimeOffset> reader)
        {
            // environment.Now is read when this function receives an environment; the step it
            // returns then yields Ok with that value for any state.
            return FuncConvert.FromFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(environment =>
                Return<TState, FSharpResult<DateTimeOffset, ExecutionError>>(
                    FSharpResult<DateTimeOffset, ExecutionError>.NewOk(reader.Reader.Invoke(environment))));
        }

        /// Records that access to calls on any list was updated
        internal static FSharpFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> AnyListCallsAccessUpdated<TState, TCommand>(
            UpdateAnyListCallsAccessCommand command,
            Reader<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
        {
            // The outer function takes the environment and evaluates the time step; the inner
            // state function turns that step's outcome into events.
            return FuncConvert.FromFunc<CommandExecutionEnvironment<TCommand>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment =>
            {
                // This reads environment.Now once, before any state is supplied, so every run of
                // the returned step reuses that same time.
                MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> step = now.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(
                    FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>(state =>
                    {
                        (FSharpResult<DateTimeOffset, ExecutionError> result, TState next) = step.State.Invoke(state);
                        // An error from the time step passes through unchanged. On Ok the list
                        // holds exactly one event carrying command.range,
                        // command.listenToRecording and the time: with time t the result is
                        // Ok([AnyListCallsAccessUpdated(range, listenToRecording, t)]).
                        FSharpResult<FSharpList<Event>, ExecutionError> events = result.IsError
                            ? FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue)
                            : FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                                FSharpList<Event>.Cons(
                                    Event.NewAnyListCallsAccessUpdated(new AnyListCallsAccessUpdatedEvent(command.range, command.listenToRecording, result.ResultValue)),
                                    FSharpList<Event>.Empty));
                        // Hands on the state produced by the time step, which Return left as it
                        // was.
                        return (events, next);
                    }));
            });
        }
    }
}
