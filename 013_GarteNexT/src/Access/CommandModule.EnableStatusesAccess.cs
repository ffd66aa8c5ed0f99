/*
 * Builds a command execution that first runs a supplied state step and, only if it succeeds, emits
 * one event recording the command's statuses stamped with the environment's current time. Each
 * stage is a reader over the environment that yields a state function; an error from the prior
 * step ends the run, while success passes its resulting state to the event step.
 */
using GarteNex.Platform.Domain;
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access
{
    public static partial class CommandModule
    {
        public static CommandExecution<CommandExecutionEnvironment<T1>, T2, ExecutionError, FSharpList<Event>>
         EnableStatusesAccessCommand<T1, T2>(EnableStatusesAccessCommand command,
        MState<T2, FSharpResult<Unit, ExecutionError>> mState)
        {
            // Wraps the given mState in a reader that ignores the environment, so it composes per
            // environment like the event step.
            var reader = new Reader<CommandExecutionEnvironment<T1>, MState<T2, FSharpResult<Unit, ExecutionError>>>(
                FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, MState<T2, FSharpResult<Unit, ExecutionError>>>(_ => mState));

            Func<CommandExecutionEnvironment<T1>, MState<T2, FSharpResult<FSharpList<Event>, ExecutionError>>> commandExecution =
                environment =>
    {
        // The timestamp is read from the environment when the execution runs, not when it is
        // built.
        var now = environment.Now;
        var events = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
            ListModule.Singleton(Event.NewStatusesAccessEnabled(new StatusesAccessEnabledEvent(command.Statuses, now))));

        // The state passes through unchanged; only the result carries the event.
        return new MState<T2, FSharpResult<FSharpList<Event>, ExecutionError>>(
            FuncConvert.FromFunc<T2, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, T2>>(s => (events, s)));
    };

            var execution = new Reader<CommandExecutionEnvironment<T1>, MState<T2, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, MState<T2, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment =>
                {
                    var state = reader.Reader.Invoke(environment);

                    return new MState<T2, FSharpResult<FSharpList<Event>, ExecutionError>>(
                        FuncConvert.FromFunc<T2, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, T2>>(s =>
                        {
                            var (result, next) = state.State.Invoke(s);
                            // An error from the prior step is returned with that step's state, and
                            // no event is produced.
                            if (result.IsError)
                            {
                                return (FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue), next);
                            }

                            // On success, the event step runs on the state left by the prior step.
                            return commandExecution(environment).State.Invoke(next);
                        }));
                }));

            return new CommandExecution<CommandExecutionEnvironment<T1>, T2, ExecutionError, FSharpList<Event>>(execution);
        }
    }
}
