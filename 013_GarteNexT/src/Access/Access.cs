/*
 * Builds the handler for RemoveAnyConversationStatusesAccessCommand as a deferred computation: a
 * reader over the command execution environment that yields a state computation, which in turn
 * yields either an ExecutionError or a list of events. handle starts from a step that succeeds
 * with unit and leaves state alone. It then binds a continuation that reads the current time
 * through getNow, lifts it with toCommandExecution, and turns it into one
 * AnyConversationStatusesAccessRemoved event in accessRemoved. An error at any bind skips the
 * later steps and is passed on while the state is still threaded through. Nothing runs until the
 * result is invoked with an environment and then with a state.
 */
using System;
using Basic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;


namespace GarteNex.T.Access
{
    /// <summary>
    /// Takes away access to anyone's conversation statuses. Has no fields; the handler takes
    /// everything it records from the execution environment.
    /// </summary>
    public sealed class RemoveAnyConversationStatusesAccessCommand : ICommand
    {

    }

    public static partial class CommandModule
    {
        /// <summary>
        /// Wraps a read of environment.Now in a Reader, so the time is taken when the reader is
        /// invoked, not when getNow is called; each run of the handler stamps its own time.
        /// </summary>
        private static Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> getNow<TEnvironment>()
        {
            return new Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>(
                FSharpFunc<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>.FromConverter((environment) =>
                {
                    DateTimeOffset now00 = environment.Now;
                    return now00;
                }));
        }

        /// <summary>
        /// Lifts a fixed result into a state computation that returns it and hands back the
        /// incoming state unchanged; handle uses it both for its successful starting step and for
        /// carrying an error forward.
        /// </summary>
        private static Platform.Domain.MState<TState, FSharpResult<T, ExecutionError>> returnResult<TState, T>(FSharpResult<T, ExecutionError> result)
        {
            return new Platform.Domain.MState<TState, FSharpResult<T, ExecutionError>>(
                FSharpFunc<TState, ValueTuple<FSharpResult<T, ExecutionError>, TState>>.FromConverter((state) =>
                    new ValueTuple<FSharpResult<T, ExecutionError>, TState>(result, state)));
        }

        /// <summary>
        /// Turns a plain reader into a command execution that always succeeds: it runs the reader
        /// on the environment and wraps the value as Ok through returnResult, so state is not
        /// touched.
        /// </summary>
        private static Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, DateTimeOffset>
          toCommandExecution<TState, TEnvironment>(Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> ma)
        {
            return new Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, DateTimeOffset>(
                new Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
                    FSharpFunc<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>.FromConverter((environment) =>
                    {
                        DateTimeOffset now = ma.Reader.Invoke(environment);
                        return returnResult<TState, DateTimeOffset>(FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now));
                    })));
        }

        /// <summary>
        /// Maps the time produced by execution into an event list, keeping the execution's error
        /// and state behaviour.
        /// </summary>
        private static Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, FSharpList<Event>>
          accessRemoved<TState, TEnvironment>(Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, DateTimeOffset> execution)
        {
            var ma = execution.CommandExecution;
            return new Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, FSharpList<Event>>(
                new Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                    FSharpFunc<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>.FromConverter((environment) =>
                    {
                        // Only the environment half of the inner execution runs here; its state
                        // half runs later, when the returned MState is given a state.
                        var current = ma.Reader.Invoke(environment);
                        return new Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(
                            FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>.FromConverter((state) =>
                            {
                                var _tup_1 = current.State.Invoke(state);
                                var result = _tup_1.Item1;
                                FSharpResult<FSharpList<Event>, ExecutionError> evnts;
                                // An inner error is re-wrapped with the same ExecutionError under
                                // the event-list result type, and no event is created.
                                if (result.IsError)
                                {
                                    evnts = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue);
                                }
                                else
                                {
                                    DateTimeOffset now = result.ResultValue;
                                    // For example, if the inner step yields Ok(T) for some time T,
                                    // the result is Ok of a list holding exactly one
                                    // AnyConversationStatusesAccessRemoved event carrying T.
                                    evnts = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(FSharpList<Event>.Cons(Event.NewAnyConversationStatusesAccessRemoved(new AnyConversationStatusesAccessRemovedEvent(now)), FSharpList<Event>.Empty));
                                }

                                // The state returned by the inner step is passed on as is; this
                                // step never changes it itself.
                                return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(evnts, _tup_1.Item2);
                            }));
                    })));
        }

        public static Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, FSharpList<Event>>
          handle<TState, TEnvironment>(Domain.Repository.IReadOnlyRepository repository, RemoveAnyConversationStatusesAccessCommand command)
        {
            // zero is the first step of the chain, Ok(unit) with the state unchanged; the reader
            // below ignores its environment argument and always yields this same computation.
            var zero = returnResult<TState, Unit>(FSharpResult<Unit, ExecutionError>.NewOk(null));
            var reader = new Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<Unit, ExecutionError>>>(
                FSharpFunc<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<Unit, ExecutionError>>>.FromConverter((_arg1) => zero));

            return new Platform.Domain.CommandExecution<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, TState, ExecutionError, FSharpList<Event>>(
                new Platform.Domain.Reader<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                    FSharpFunc<Platform.Domain.CommandExecutionEnvironment<TEnvironment>, Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>.FromConverter((environment) =>
                    {
                        // f is the continuation bound after zero. It builds the getNow,
                        // toCommandExecution and accessRemoved chain and runs its environment half
                        // with the same environment given to this reader, so the time comes from
                        // that environment.
                        FSharpFunc<Unit, Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> f =
                            FSharpFunc<Unit, Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>.FromConverter((_arg3) =>
                                accessRemoved<TState, TEnvironment>(toCommandExecution<TState, TEnvironment>(getNow<TEnvironment>())).CommandExecution.Reader.Invoke(environment));
                        var ma = reader.Reader.Invoke(environment);
                        return new Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(
                            FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>.FromConverter((state) =>
                            {
                                // Runs zero's state step first; next is the state it returns, and
                                // that state, not the original one, is what the chosen follow-up
                                // step receives.
                                var _tup_1 = ma.State.Invoke(state);
                                TState next = _tup_1.Item2;
                                var result = _tup_1.Item1;
                                Platform.Domain.MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> res;
                                // Short-circuit of the bind: on an error f is never invoked, so no
                                // time is read and no event is built, and the error is returned
                                // with next as the state.
                                if (result.IsError)
                                {
                                    var error = result.ErrorValue;
                                    var r = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(error);
                                    res = returnResult<TState, FSharpList<Event>>(r);
                                }
                                else
                                {
                                    res = f.Invoke(result.ResultValue);
                                }

                                // Whichever computation was chosen runs on next, so state flows in
                                // order from the first step into the second.
                                return res.State.Invoke(next);
                            }));
                    })));
        }
    }
}
