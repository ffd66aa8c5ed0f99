/*
 * Builds a command execution that, given an environment and a state value, yields one
 * MineConversationStatusesAccessUpdated event carrying the command's mine and the environment's
 * current time. Three readers feed each other: now reads the clock, timestamp wraps it as an Ok
 * result, and events turns that result into a one-element event list. Nothing runs until the
 * returned execution's reader gets an environment and its state function gets a state.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Access;

public static partial class CommandModule
{
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>
        updateMineConversationStatusesAccess<a, b>(UpdateMineConversationStatusesAccessCommand command)
    {
        var now = new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(
            FuncConvert.FromFunc((CommandExecutionEnvironment<a> environment) => environment.Now));

        // The state function hands s back unchanged, so reading the timestamp neither alters state
        // nor fails.
        var timestamp = new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(
            FuncConvert.FromFunc((CommandExecutionEnvironment<a> environment) =>
            {
                var result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now.Reader.Invoke(environment));
                return new MState<b, FSharpResult<DateTimeOffset, ExecutionError>>(
                    FuncConvert.FromFunc((b s) =>
                        new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b>(result, s)));
            }));

        var events = new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
            FuncConvert.FromFunc((CommandExecutionEnvironment<a> environment) =>
            {
                var state = timestamp.Reader.Invoke(environment);
                return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(
                    FuncConvert.FromFunc((b s) =>
                    {
                        // The timestamp step runs first; its returned next, not s, is threaded
                        // onward so any state change from that step carries through.
                        var (result, next) = state.State.Invoke(s);
                        FSharpResult<FSharpList<Event>, ExecutionError> outcome;
                        // Because timestamp is built with NewOk, this branch is not taken here; it
                        // copies an error into the event result type.
                        if (result.IsError)
                        {
                            outcome = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue);
                        }
                        else
                        {
                            var Timestamp = result.ResultValue;
                            MineConversationStatusesAccessUpdatedEvent event_ =
                                new MineConversationStatusesAccessUpdatedEvent(command.mine, Timestamp);
                            // Cons onto Empty gives a list of exactly one event.
                            outcome = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(FSharpList<Event>.Cons(
                                Event.NewMineConversationStatusesAccessUpdated(event_),
                                FSharpList<Event>.Empty));
                        }
                        return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>(outcome, next);
                    }));
            }));

        // Only events is wrapped; now and timestamp are reached through it.
        return new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(events);
    }
}
