using System;
using System.Text.RegularExpressions;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DomainExample;

/// <summary>
/// Runs a few commands of the domain parts that a back-office server calls (P, S, T) and prints
/// the events each gives, the state they fold into, and a refused command.
/// </summary>
public static class Program
{
    public static readonly DateTimeOffset Now = new DateTimeOffset(2024, 5, 1, 12, 0, 0, TimeSpan.Zero);

    public static void Main()
    {
        PExample.Run();
        SExample.Run();
        TExample.Run();
    }

    public static void Title(string title) => Console.WriteLine($"{Environment.NewLine}== {title} ==");

    /// <summary>
    /// Runs one command execution against its threaded state, prints its events (or the refusal)
    /// and returns the aggregate state with the events folded in.
    /// </summary>
    public static TAggregate Step<TAggregate, TProgram, TState, TError, TEvent>(
        string label, TAggregate state, TProgram service, TState executionState,
        CommandExecution<CommandExecutionEnvironment<TProgram>, TState, TError, FSharpList<TEvent>> execution,
        Func<TAggregate, TEvent, TAggregate> reducer, Func<TAggregate, string> show = null)
    {
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<TProgram>(Now, service)).State.Invoke(executionState);
        Console.WriteLine($"> {label}");
        if (result.IsError)
        {
            Console.WriteLine($"  refused: {Line(result.ErrorValue)}");
            return state;
        }
        foreach (var e in result.ResultValue)
            Console.WriteLine($"  event: {Line(e)}");
        foreach (var e in result.ResultValue)
            state = reducer(state, e);
        Console.WriteLine($"  state: {(show is null ? Line(state) : show(state))}");
        return state;
    }

    /// <summary>Folds events that no command module emits here (the reducers only) and prints them.</summary>
    public static TAggregate Fold<TAggregate, TEvent>(TAggregate state, Func<TAggregate, TEvent, TAggregate> reducer, Func<TAggregate, string> show, params TEvent[] events)
    {
        foreach (var e in events)
        {
            state = reducer(state, e);
            Console.WriteLine($"> {Line(e)}");
            Console.WriteLine($"  state: {(show is null ? Line(state) : show(state))}");
        }
        return state;
    }

    /// <summary>A value's own ToString on one line: a record's fields joined by "; ", any other break by a space.</summary>
    public static string Line(object value) => value is null ? "()" :
        Regex.Replace(Regex.Replace(value.ToString(), @"\s*\n\s*(?=\w+ =\s)", "; "), @"\s*\n\s*", " ");

    /// <summary>A value as F#'s %A prints it.</summary>
    public static string A<T>(T value) =>
        Line(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%A")).Invoke(value));

    public static CommandExecutionState ExecutionState => new CommandExecutionState(new CommandExecutionStateModule.RandomSeeds(1, 2, 3, 4));
}
