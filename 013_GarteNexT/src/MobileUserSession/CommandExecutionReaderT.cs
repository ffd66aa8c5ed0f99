using System;
using System.Diagnostics;
using System.Threading.Tasks;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The session commands' helpers at the level of the reader a CommandExecution wraps: logging,
/// lifting, binding, and running a reader to its result.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class CommandExecutionReaderT
{
    /// <summary>
    /// Writes message to the trace log when the reader is given its environment; always Ok, and
    /// the state passes through unchanged.
    /// </summary>
    public static Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<Unit, Command.ExecutionError>>> logInfo<TEnvironment>(string message) =>
        new Reader<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<Unit, Command.ExecutionError>>>(
            FuncConvert.FromFunc<CommandExecutionEnvironment<TEnvironment>, MState<CommandExecutionState, FSharpResult<Unit, Command.ExecutionError>>>(_ =>
            {
                Trace.TraceInformation(message);
                return MState.ret<CommandExecutionState, Command.ExecutionError, Unit>(null);
            }));

    /// <summary>
    /// Lifts a reading of the environment into a step that is always Ok and leaves the state
    /// unchanged.
    /// </summary>
    public static Reader<TEnvironment, MState<TState, FSharpResult<TValue, TError>>> FsLift<TEnvironment, TValue, TState, TError>(Reader<TEnvironment, TValue> reader) =>
        CommandExecution.Query<TEnvironment, TState, TError, TValue>(reader).CommandExecution;

    /// <summary>
    /// Runs ma, then the reader famb makes from its Ok value, under the same environment; the
    /// first error stops the chain.
    /// </summary>
    public static Reader<TEnvironment, MState<TState, FSharpResult<TResult, TError>>> Bind<TEnvironment, TState, TError, TValue, TResult>(
        this CommandExecution.Builder builder,
        Reader<TEnvironment, MState<TState, FSharpResult<TValue, TError>>> ma,
        FSharpFunc<TValue, Reader<TEnvironment, MState<TState, FSharpResult<TResult, TError>>>> famb) =>
        builder.Bind(
            new CommandExecution<TEnvironment, TState, TError, TValue>(ma),
            FSharpFunc<TValue, CommandExecution<TEnvironment, TState, TError, TResult>>.FromConverter(value =>
                new CommandExecution<TEnvironment, TState, TError, TResult>(famb.Invoke(value)))).CommandExecution;

    /// <summary>
    /// Runs reader against environment from freshly drawn seeds and gives its result; the state the
    /// run ends in is dropped, since a session command keeps none.
    /// </summary>
    public static Task<FSharpResult<FSharpList<Event<TRandomService, TLogger>>, Command.ExecutionError>> ExecuteAsync<TCommand, TRandomService, TLogger>(
        TCommand command,
        Reader<CommandExecutionEnvironment<Environment<TRandomService, TLogger>>, MState<CommandExecutionState, FSharpResult<FSharpList<Event<TRandomService, TLogger>>, Command.ExecutionError>>> reader,
        CommandExecutionEnvironment<Environment<TRandomService, TLogger>> environment)
    {
        var seeds = new CommandExecutionStateModule.RandomSeeds(Random.Shared.Next(), Random.Shared.Next(), Random.Shared.Next(), Random.Shared.Next());
        var (result, _) = reader.Reader.Invoke(environment).State.Invoke(new CommandExecutionState(seeds));
        return Task.FromResult(result);
    }
}
