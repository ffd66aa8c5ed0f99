/*
 * Builds a command that records live listening of calls as enabled, stamping the event with the
 * time taken from the execution environment. The work is layered as a reader over the environment,
 * yielding a state step over State, yielding a result. readNow pulls Now from the environment.
 * callsLiveListenEnabled wraps that time in Ok inside a state step that leaves the state as it is.
 * The returned CommandExecution runs that step and maps the time into a one-event list.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.T.Access;

namespace GarteNex.T.Access
{
  public static partial class CommandModule
  {
    /// <summary>
    /// Enables calls live listening.
    /// </summary>
    /// <returns>
    /// CommandExecution
    /// </returns>
    public static CommandExecution<
          CommandExecutionEnvironment<Environment>,
          State,
          ExecutionError,
          FSharpList<Event>
      >
      enableCallsLiveListen<State, Environment>()
    {
      // The clock comes from the supplied environment rather than the system, so callers control
      // the timestamp.
      var readNow = new Reader<CommandExecutionEnvironment<Environment>, DateTimeOffset>(
        FuncConvert.FromFunc<CommandExecutionEnvironment<Environment>, DateTimeOffset>(
          commandExecutionEnvironment => commandExecutionEnvironment.Now
        )
      );
      var callsLiveListenEnabled = new Reader<
        CommandExecutionEnvironment<Environment>,
        MState<State, FSharpResult<DateTimeOffset, ExecutionError>>
      >(
        FuncConvert.FromFunc<
          CommandExecutionEnvironment<Environment>,
          MState<State, FSharpResult<DateTimeOffset, ExecutionError>>
        >(environment =>
        {
          // Now is read once, when the environment is applied and before any state arrives, so
          // every run of the resulting state step reuses this value.
          var now = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(
            readNow.Reader.Invoke(environment)
          );
          // The state step hands back the incoming state untouched, alongside the time.
          return new MState<State, FSharpResult<DateTimeOffset, ExecutionError>>(
            FuncConvert.FromFunc<State, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, State>>(
              s => (now, s)
            )
          );
        })
      );
      return new CommandExecution<
        CommandExecutionEnvironment<Environment>,
        State,
        ExecutionError,
        FSharpList<Event>
      >(
        new Reader<
          CommandExecutionEnvironment<Environment>,
          MState<State, FSharpResult<FSharpList<Event>, ExecutionError>>
        >(
          FuncConvert.FromFunc<
            CommandExecutionEnvironment<Environment>,
            MState<State, FSharpResult<FSharpList<Event>, ExecutionError>>
          >(environment =>
          {
            var state = callsLiveListenEnabled.Reader.Invoke(environment);
            return new MState<State, FSharpResult<FSharpList<Event>, ExecutionError>>(
              FuncConvert.FromFunc<State, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, State>>(
                s =>
                {
                  // nextState is s itself, since the inner step does not alter state.
                  var (now, nextState) = state.State.Invoke(s);
                  // An Error is passed on as is, while an Ok time becomes a singleton list holding
                  // the CallsLiveListenEnabled event.
                  var callsLiveListenEnabledEvent = now.IsError
                    ? FSharpResult<FSharpList<Event>, ExecutionError>.NewError(now.ErrorValue)
                    : FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                        ListModule.Singleton(
                          Event.NewCallsLiveListenEnabled(
                            new CallsLiveListenEnabledEvent(now.ResultValue)
                          )
                        )
                      );
                  return (callsLiveListenEnabledEvent, nextState);
                }
              )
            );
          })
        )
      );
    }
  }
}
