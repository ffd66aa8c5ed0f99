/*
 * Checks the command execution monad: a reader over an environment whose result is a state step
 * that threads a CommandExecutionState and ends in a value or an error. Rename builds a small
 * command that either fails or reads the environment's timestamp into one event. Run first applies
 * the environment, then runs the state step from a given state and returns both the result and the
 * final state, so tests can check what a command returns and how it moves the state.
 */
using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Platform.CommandExecution;

using CE = GarteNex.Platform.Domain.CommandExecution;
using Env = GarteNex.Platform.Domain.CommandExecutionEnvironment<string>;
using Seeds = GarteNex.Platform.Domain.CommandExecutionStateModule.RandomSeeds;

public class CommandExecutionTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly Env Environment = new(Noon, "service");
    /// <summary>
    /// The fixed seeds make every GUID drawn from Start the same on each run.
    /// </summary>
    static readonly CommandExecutionState Start = new(new Seeds(1, 2, 3, 4));

    /// <summary>A command that renames a value: refused when the name is unchanged, else one event stamped with the environment's time.</summary>
    static CommandExecution<Env, CommandExecutionState, string, FSharpList<string>> Rename(string current, string name) =>
        CommandExecutionBuilder.commandExecution.Bind(
            current == name ? CE.fail<Env, CommandExecutionState, string, Unit>("same name") : CE.ret<Env, CommandExecutionState, string, Unit>(MState.ret<CommandExecutionState, string, Unit>(null)),
            FuncConvert.FromFunc((Unit _) => CE.map(CE.getTimestamp<string, string>(), at => FSharpList<string>.Cons($"renamed to {name} at {at:HH:mm}", FSharpList<string>.Empty))));

    static (FSharpResult<T, string> result, CommandExecutionState state) Run<T>(CommandExecution<Env, CommandExecutionState, string, T> command, CommandExecutionState state)
    {
        var (result, after) = MState.Run(command.CommandExecution.Reader.Invoke(Environment), state);
        return (result, after);
    }

    [Fact]
    public void ACommandRunAgainstItsStateGivesEventsStampedWithTheEnvironmentsTime()
    {
        // Old and new names differ, so the command passes and reads the timestamp.
        var (result, state) = Run(Rename("old", "new"), Start);

        Assert.True(result.IsOk);
        Assert.Equal(new[] { "renamed to new at 12:00" }, result.ResultValue);
        // Reading the timestamp leaves the state as it was, so it still equals Start.
        Assert.Equal(Start, state);
    }

    [Fact]
    public void ARefusedCommandStopsAtTheErrorAndRunsNoLaterStep()
    {
        var laterStepRan = false;
        // The continuation sets a flag; bind must not call it after Rename fails on an unchanged
        // name.
        var command = CE.bind(Rename("same", "same"), events => { laterStepRan = true; return CE.ret<Env, CommandExecutionState, string, FSharpList<string>>(MState.ret<CommandExecutionState, string, FSharpList<string>>(events)); });

        var (result, _) = Run(command, Start);

        Assert.True(result.IsError);
        Assert.Equal("same name", result.ErrorValue);
        Assert.False(laterStepRan);
    }

    [Fact]
    public void NextGuidIsSeededByTheStateAndMovesTheSeedsOn()
    {
        // The same command value is run three times: twice from Start and once from the state the
        // first run left.
        var next = CommandExecutionStateModule.NextGuid<Env, string>();

        var (first, afterFirst) = Run(next, Start);
        var (again, _) = Run(next, Start);
        var (second, afterSecond) = Run(next, afterFirst);

        // Equal seeds give equal GUIDs, and the advanced state gives a different one and advances
        // again.
        Assert.Equal(first.ResultValue, again.ResultValue);
        Assert.NotEqual(first.ResultValue, second.ResultValue);
        Assert.NotEqual(afterFirst, afterSecond);
        // Character 14 of the D format is the first digit of the third group, the version digit; 4
        // is the random GUID version.
        Assert.Equal('4', first.ResultValue.ToString("D")[14]);
    }

    [Fact]
    public void MergedStateStepsRunLeftFirstAndThreadTheState()
    {
        // count yields the state it gets and moves it on by one: from 5 it yields 5 and leaves 6.
        var count = new MState<int, int>(FuncConvert.FromFunc((int s) => ValueTuple.Create(s, s + 1)));
        var builder = MStateBuilder.mstate;

        var pair = builder.BindReturn(builder.MergeSources(count, count), FuncConvert.FromFunc((ValueTuple<int, int> p) => $"{p.Item1},{p.Item2}"));

        // The left step runs first from 5, yielding 5 and leaving 6; the right step yields 6 and
        // leaves 7; the pair formats as 5,6 and the final state is 7.
        Assert.Equal(("5,6", 7), MState.Run(pair, 5));
    }
}
