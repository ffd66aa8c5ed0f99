/*
 * Turns a reader that yields an active session state into a command that removes that session's
 * token. When the state holds a token, the command produces one TokenRemoved event stamped with
 * the environment's clock; otherwise it fails with TokenNotFound. Small helpers lift plain results
 * into the state layer, drop the environment and chain state steps, and withActiveState ties them
 * together against a single environment. The CommandExecutionState is threaded through each step
 * in order, and the first error ends the chain.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using static GarteNex.Platform.Domain.CommandExecution;
namespace GarteNex.T.MobileUserSession
{
    public static partial class Command
    {
        /// <summary>
        /// Wraps a fixed result in a state step that hands back the incoming state untouched, so it
        /// neither reads nor changes the command state.
        /// </summary>
        internal static MState<CommandExecutionState, FSharpResult<value, ExecutionError>> returnResult<value>(FSharpResult<value, ExecutionError> result)
        {
            return new MState<CommandExecutionState, FSharpResult<value, ExecutionError>>(
                FuncConvert.FromFunc<CommandExecutionState, ValueTuple<FSharpResult<value, ExecutionError>, CommandExecutionState>>(s => (result, s)));
        }

        /// <summary>
        /// Gives the state step a reader that discards its environment, so the step behaves the
        /// same whatever environment it is run with.
        /// </summary>
        internal static CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, value> ignoreEnvironment<contentItemId, value>(MState<CommandExecutionState, FSharpResult<value, ExecutionError>> state)
        {
            return new CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, value>(
                new Reader<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<value, ExecutionError>>>(
                    FuncConvert.FromFunc<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<value, ExecutionError>>>(_ => state)));
        }

        /// <summary>
        /// Only checks whether the state carries a token and changes nothing. For example, a Token
        /// of None yields Error TokenNotFound paired with the state it was given.
        /// </summary>
        internal static CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, Unit> requireToken<contentItemId, sessionId, message>(ActiveState<sessionId, message> state)
        {
            var result = state.Token.IsSome
                ? FSharpResult<Unit, ExecutionError>.NewOk(null)
                : FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.TokenNotFound);
            return ignoreEnvironment<contentItemId, Unit>(returnResult(result));
        }

        /// <summary>
        /// Reads Now when the reader is invoked, not when it is built, so the time comes from
        /// whichever environment is passed at run time.
        /// </summary>
        internal static Reader<CommandExecutionEnvironment<contentItemId>, DateTimeOffset> currentTime<contentItemId>()
        {
            return new Reader<CommandExecutionEnvironment<contentItemId>, DateTimeOffset>(
                FuncConvert.FromFunc<CommandExecutionEnvironment<contentItemId>, DateTimeOffset>(environment => environment.Now));
        }

        /// <summary>
        /// Sequences two state steps: the first runs on the incoming state, and the continuation
        /// runs on the state the first one leaves.
        /// </summary>
        internal static MState<CommandExecutionState, FSharpResult<next, ExecutionError>> bindState<value, next>(MState<CommandExecutionState, FSharpResult<value, ExecutionError>> ma, FSharpFunc<value, MState<CommandExecutionState, FSharpResult<next, ExecutionError>>> famb)
        {
            return new MState<CommandExecutionState, FSharpResult<next, ExecutionError>>(
                FuncConvert.FromFunc<CommandExecutionState, ValueTuple<FSharpResult<next, ExecutionError>, CommandExecutionState>>(s =>
                {
                    var (result, following) = ma.State.Invoke(s);
                    // On error famb is never called, and the error is re-typed to next and carried
                    // forward with the state that ma produced. For example, ma giving (Error
                    // TokenNotFound, s1) ends as (Error TokenNotFound, s1).
                    var continuation = result.IsError
                        ? returnResult(FSharpResult<next, ExecutionError>.NewError(result.ErrorValue))
                        : famb.Invoke(result.ResultValue);
                    return continuation.State.Invoke(following);
                }));
        }

        /// <summary>
        /// Lifts a reading of the environment into a command that always succeeds and leaves the
        /// state as it is.
        /// </summary>
        internal static CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, DateTimeOffset> fromReader<contentItemId>(Reader<CommandExecutionEnvironment<contentItemId>, DateTimeOffset> reader)
        {
            return Query<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, DateTimeOffset>(reader);
        }

        /// <summary>
        /// Runs the token check, then reads the time; a failed check stops the chain before the
        /// time is read. On success the one event is TokenRemoved, stamped with that time.
        /// </summary>
        internal static CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, FSharpList<Event<eventId, message>>> sessionEvents<contentItemId, eventId, message>(
            Reader<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<Unit, ExecutionError>>> tokenCheck,
            Reader<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<DateTimeOffset, ExecutionError>>> time)
        {
            // Both readers are only wrapped here; nothing executes until the returned command's
            // reader is invoked.
            var check = new CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, Unit>(tokenCheck);
            var now = new CommandExecution<CommandExecutionEnvironment<contentItemId>, CommandExecutionState, ExecutionError, DateTimeOffset>(time);
            // The check's Unit result is discarded, because it only decides whether the chain goes
            // on to read the time.
            return bind(check, _ => map(now, at => ListModule.Singleton(Event<eventId, message>.NewTokenRemoved(new EventMetadata(at)))));
        }

        /// <summary>
        /// The outer reader runs first with the environment, and the token step runs only if it
        /// yields an active state.
        /// </summary>
        internal static Reader<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<eventId, message>>, ExecutionError>>> withActiveState<sessionId, contentItemId, eventId, message>(Reader<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<ActiveState<sessionId, message>, ExecutionError>>> reader)
            where eventId : IRandomGenerable<eventId>
        {
            return new Reader<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<eventId, message>>, ExecutionError>>>(
                FuncConvert.FromFunc<CommandExecutionEnvironment<contentItemId>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<eventId, message>>, ExecutionError>>>(environment =>
                    bindState(
                        reader.Reader.Invoke(environment),
                        FuncConvert.FromFunc<ActiveState<sessionId, message>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<eventId, message>>, ExecutionError>>>(state =>
                        {
                            // The check is built for each state because its outcome depends on
                            // that state's Token.
                            var tokenCheck = requireToken<contentItemId, sessionId, message>(state);
                            var time = fromReader<contentItemId>(currentTime<contentItemId>());
                            var execution = sessionEvents<contentItemId, eventId, message>(tokenCheck.CommandExecution, time.CommandExecution);
                            // Runs the composed command with the same environment the outer reader
                            // received. Its state step is returned so that bindState runs it on
                            // the state the outer reader left.
                            return execution.CommandExecution.Reader.Invoke(environment);
                        }))));
        }
    }
}
