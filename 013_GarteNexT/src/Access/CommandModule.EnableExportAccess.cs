/*
 * Builds a command as a reader over the command environment that yields a state computation
 * returning either an event list or an ExecutionError. Exportable first runs a check against the
 * incoming state, then Bind either stops with the check's error or hands the unit result to
 * EnableForExport. EnableForExport reads the environment's Now and ToExportAccessEnabled wraps it
 * in a single ExportAccessEnabled event. Every step in this chain passes the state through
 * unchanged, so the state that comes out is the one fed in. The environment must be supplied
 * before the state is run.
 */
using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace GarteNex.T.Access;

public static partial class CommandModule {
    /// <summary>
    /// Gives export access: a check that always passes, then one ExportAccessEnabled event
    /// stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<T1>, TState, ExecutionError, FSharpList<Event>> enableExportAccess<TState, T1>() =>
        new CommandExecution<CommandExecutionEnvironment<T1>, TState, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                Exportable<TState, T1>(CommandExecutionBuilder.commandExecution,
                    new Reader<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<Unit, ExecutionError>>>(
                        Always<TState, T1>(Constant<TState, FSharpResult<Unit, ExecutionError>>(FSharpResult<Unit, ExecutionError>.NewOk(null)))))));

    /// <summary>
    /// Returns a function of the environment, so the check and the event step both see the same
    /// environment value.
    /// </summary>
    internal static FSharpFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> Exportable<TState, T1>(
        CommandExecution.Builder builder,
        Reader<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader) =>
        FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment => {
            // The continuation ignores its unit argument and only runs once Bind has seen an Ok
            // from the check.
            var continuation = FuncConvert.FromFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                _ => EnableForExport<TState, T1>(builder, environment));
            // Resolving the check here yields a state computation that has not yet been run
            // against any state.
            var check = reader.Reader.Invoke(environment);
            return Bind(continuation, check);
        });

    /// <summary>
    /// Composes the time lookup and the event mapping for one environment and returns their state
    /// computation unrun.
    /// </summary>
    internal static MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> EnableForExport<TState, T1>(
        CommandExecution.Builder builder,
        CommandExecutionEnvironment<T1> environment) {
        // Wraps CurrentTime as a reader so NowResult can resolve it against the environment passed
        // in below.
        var now = new Reader<CommandExecutionEnvironment<T1>, DateTimeOffset>(
            FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, DateTimeOffset>(CurrentTime));
        var nowExecution = new CommandExecution<CommandExecutionEnvironment<T1>, TState, ExecutionError, DateTimeOffset>(
            new Reader<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(NowResult<TState, T1>(now)));
        var events = new CommandExecution<CommandExecutionEnvironment<T1>, TState, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(ToExportAccessEnabled<TState, T1>(nowExecution.CommandExecution)));
        // The same environment given to the check is used here, so the event time is that
        // environment's Now.
        return events.CommandExecution.Reader.Invoke(environment);
    }

    /// <summary>
    /// Sequences two state computations, threading the state from the check into whichever
    /// computation runs next.
    /// </summary>
    internal static MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Bind<TState>(
        FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation,
        MState<TState, FSharpResult<Unit, ExecutionError>> check) =>
        new(FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>(s => {
            // The state returned by the check, not the original s, is what the following step
            // receives.
            var (result, next) = check.State.Invoke(s);
            // An error from the check short-circuits: it is rewrapped as an error of the
            // event-list type and the continuation is never called.
            var rest = result.IsError
                ? Constant<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue))
                : continuation.Invoke(result.ResultValue);
            // Running the chosen computation on next keeps the state threaded even on the error
            // path, which returns next unchanged.
            return rest.State.Invoke(next);
        }));

    /// <summary>
    /// Lifts a fixed result into a state computation that returns the state it is given, so it
    /// never alters state.
    /// </summary>
    internal static MState<TState, TResult> Constant<TState, TResult>(TResult result) =>
        new(FuncConvert.FromFunc<TState, ValueTuple<TResult, TState>>(s => (result, s)));

    /// <summary>
    /// Ignores the environment and returns the same state computation for every environment.
    /// </summary>
    internal static FSharpFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<Unit, ExecutionError>>> Always<TState, T1>(
        MState<TState, FSharpResult<Unit, ExecutionError>> state) =>
        FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<Unit, ExecutionError>>>(_ => state);

    /// <summary>
    /// The event time comes from the environment rather than the system clock, so callers control
    /// it.
    /// </summary>
    internal static DateTimeOffset CurrentTime<T1>(CommandExecutionEnvironment<T1> commandExecutionEnvironment) =>
        commandExecutionEnvironment.Now;

    /// <summary>
    /// Always succeeds: the environment's time is wrapped in Ok and the state is left as is.
    /// </summary>
    internal static FSharpFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> NowResult<TState, T1>(
        Reader<CommandExecutionEnvironment<T1>, DateTimeOffset> now) =>
        FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(environment =>
            Constant<TState, FSharpResult<DateTimeOffset, ExecutionError>>(
                FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now.Reader.Invoke(environment))));

    /// <summary>
    /// Maps an Ok time to a list holding exactly one ExportAccessEnabled event; an error keeps its
    /// value and only changes the success type.
    /// </summary>
    internal static FSharpFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> ToExportAccessEnabled<TState, T1>(
        Reader<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> ma) =>
        FuncConvert.FromFunc<CommandExecutionEnvironment<T1>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment => {
            // The inner computation is resolved against the same environment before any state is
            // supplied.
            var state = ma.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(
                FuncConvert.FromFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>(s => {
                    // The inner computation's resulting state is returned alongside the mapped
                    // result, so state is threaded on both paths.
                    var (result, next) = state.State.Invoke(s);
                    var events = result.IsError
                        ? FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue)
                        : FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                            FSharpList<Event>.Cons(Event.NewExportAccessEnabled(new ExportAccessEnabledEvent(result.ResultValue)), FSharpList<Event>.Empty));
                    return (events, next);
                }));
        });
}
