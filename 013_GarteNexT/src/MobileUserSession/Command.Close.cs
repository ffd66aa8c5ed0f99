/*
 * Builds a command step that takes an execution environment and a command state and returns Ok
 * with a one-item list holding a Closed event stamped with the environment's Now, unless the
 * supplied check yields an error. Both the check and the date lookup are first resolved against
 * the same environment. Their state functions then run in sequence, with the check's output state
 * fed into the date lookup. A check error takes priority over a date error.
 */
using GarteNex.Platform.Domain;
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.T.MobileUserSession;

public static partial class Command
{
    /// <summary>
    /// Wraps the environment's Now in a state computation that always returns Ok and passes the
    /// state through unchanged, so it can be sequenced like any other step.
    /// </summary>
    static Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<DateTimeOffset, ExecutionError>>> getCurrentDate<TEnvironment>()
    {
        // Reads only Now from the environment; nothing else in it is used.
        var ma = Reader.For<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>(cet => cet.Now);

        return new Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<DateTimeOffset, ExecutionError>>>(
            FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<DateTimeOffset, ExecutionError>>>.FromConverter(environment =>
            {
                var currentDate = ma.Reader.Invoke(environment);
                // The result is built once per environment and then shared by every state this
                // computation is run with.
                var item = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(currentDate);

                return new MState<CommandExecutionState, FSharpResult<DateTimeOffset, ExecutionError>>(
                    FSharpFunc<CommandExecutionState, (FSharpResult<DateTimeOffset, ExecutionError>, CommandExecutionState)>.FromConverter(s => (item, s)));
            }));
    }

    public static Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>> assessEligiblity<TEnvironment, TId, TData>(
        Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<Unit, ExecutionError>>> isPlayerRealAndStateOpen)
        where TId : IRandomGenerable<TId>
    {
        var ma = isPlayerRealAndStateOpen;
        var mb = getCurrentDate<TEnvironment>();

        return new Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>>(
            FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>>.FromConverter(environment =>
            {
                var check = ma.Reader.Invoke(environment);
                var date = mb.Reader.Invoke(environment);

                return new MState<CommandExecutionState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>(
                    FSharpFunc<CommandExecutionState, (FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>, CommandExecutionState)>.FromConverter(s =>
                    {
                        // The check runs against the incoming state first, and the state it
                        // returns is threaded onward.
                        var (checkResult, afterCheck) = check.State.Invoke(s);
                        // The date lookup runs even when the check failed, so afterDate is always
                        // the returned state, including on error.
                        var (dateResult, afterDate) = date.State.Invoke(afterCheck);

                        FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError> result;
                        // Errors are tested in order: a failed check is reported even if the date
                        // lookup also failed.
                        if (checkResult.IsError)
                        {
                            result = FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewError(checkResult.ErrorValue);
                        }
                        else if (dateResult.IsError)
                        {
                            result = FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewError(dateResult.ErrorValue);
                        }
                        else
                        {
                            // On success the list holds exactly one element, a Closed event
                            // carrying the date just read, consed onto an empty list.
                            result = FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>.NewOk(FSharpList<Event<TId, TData>>.Cons(Event<TId, TData>.NewClosed(new ClosedEvent(dateResult.ResultValue)), FSharpList<Event<TId, TData>>.Empty));
                        }

                        // The outgoing state is the one left after both steps, not the original s.
                        return (result, afterDate);
                    }));
            }));
    }
}
