/*
 * Tests the operator aggregate, a state holding a map of directions with an enabled flag, a set of
 * centres and a set of groups. Run calls Command.execute with an environment fixed at Noon and
 * returns the result. RunAll folds each command's events through State.reducer, so each command
 * sees the state the earlier ones left. The tests follow one direction through add, enable,
 * disable and remove, and check that a centre is added once and a group is removed only when
 * present. A theory table pairs commands that do not fit the current direction state with the
 * error case expected.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.S.Operator;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.S.Operator;

using OperatorCommand = Command<string, string, string>;
using OperatorEvent = Event<string, string, string>;
using OperatorState = State<string, string, string>;

public class OperatorTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// A state with no directions, centres or groups; the removal test compares against it to show
    /// that nothing is left behind.
    /// </summary>
    static readonly OperatorState Empty = new(MapModule.Empty<string, DirectionState>(), SetModule.Empty<string>(), SetModule.Empty<string>());

    static FSharpResult<FSharpList<OperatorEvent>, Command.ExecutionError> Run(OperatorState state, OperatorCommand command)
    {
        var execution = Command.execute<string, string, string, Unit, CommandExecutionState>(state, command);
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(Noon, null)).State.Invoke(default);
        return result;
    }

    /// <summary>Runs each command against the state folded so far; every one must pass.</summary>
    static OperatorState RunAll(OperatorState state, params OperatorCommand[] commands) =>
        commands.Aggregate(state, (current, command) => Run(current, command).ResultValue.Aggregate(current, State.reducer));

    [Fact]
    public void ADirectionIsAddedDisabledThenEnabledDisabledAndRemovedEachWithOneTimedEvent()
    {
        var added = RunAll(Empty, OperatorCommand.NewAddDirection(new AddDirectionCommand<string>("police")));
        // A newly added direction starts disabled.
        Assert.False(added.Directions["police"].IsEnabled);

        var enabling = Run(added, OperatorCommand.NewEnableDirection(new EnableDirectionCommand<string>("police")));
        // Enabling emits exactly one event, stamped with the environment's Noon.
        Assert.Equal(new[] { OperatorEvent.NewDirectionEnabled(new DirectionEnabledEvent<string>("police", Noon)) }, enabling.ResultValue);
        var enabled = RunAll(added, OperatorCommand.NewEnableDirection(new EnableDirectionCommand<string>("police")));
        Assert.True(enabled.Directions["police"].IsEnabled);

        var disabled = RunAll(enabled, OperatorCommand.NewDisableDirection(new DisableDirectionCommand<string>("police")));
        Assert.False(disabled.Directions["police"].IsEnabled);

        var removing = Run(disabled, OperatorCommand.NewRemoveDirection(new RemoveDirectionCommand<string>("police")));
        Assert.Equal(new[] { OperatorEvent.NewDirectionRemoved(new DirectionRemovedEvent<string>("police", Noon)) }, removing.ResultValue);
        // Removing emits one event, and folding it drops the map entry so the state equals Empty
        // again.
        Assert.Equal(Empty, removing.ResultValue.Aggregate(disabled, State.reducer));
    }

    [Fact]
    public void ACentreIsAddedOnceAndAGroupIsRemovedOnlyWhenThere()
    {
        var withCentre = RunAll(Empty, OperatorCommand.NewAddCentre(new AddCentreCommand<string>("tbilisi")));
        Assert.Equal(new[] { "tbilisi" }, withCentre.Centres);
        // Centres is a set holding "tbilisi" once, and adding it a second time is refused with
        // CentreAlreadyAdded.
        Assert.Equal(Command.ExecutionError.CentreAlreadyAdded, Run(withCentre, OperatorCommand.NewAddCentre(new AddCentreCommand<string>("tbilisi"))).ErrorValue);

        // No command here adds a group, so the state holding group "night" is built through the
        // constructor instead.
        var withGroup = new OperatorState(Empty.Directions, Empty.Centres, SetModule.Singleton("night"));
        Assert.Empty(RunAll(withGroup, OperatorCommand.NewRemoveGroup(new RemoveGroupCommand<string>("night"))).Groups);
        // Removing a group from a state that has none gives NoGroup.
        Assert.Equal(Command.ExecutionError.NoGroup, Run(Empty, OperatorCommand.NewRemoveGroup(new RemoveGroupCommand<string>("night"))).ErrorValue);
    }

    /// <summary>
    /// Each row pairs a command with the integer tag of the expected error case; the test compares
    /// only that tag, not a whole error value.
    /// </summary>
    public static TheoryData<OperatorCommand, int> DirectionRefusals => new()
    {
        { OperatorCommand.NewAddDirection(new AddDirectionCommand<string>("police")), Command.ExecutionError.Tags.DirectionAlreadyAdded },
        { OperatorCommand.NewEnableDirection(new EnableDirectionCommand<string>("police")), Command.ExecutionError.Tags.DirectionAlreadyEnabled },
        { OperatorCommand.NewDisableDirection(new DisableDirectionCommand<string>("fire")), Command.ExecutionError.Tags.DirectionAlreadyDisabled },
        { OperatorCommand.NewEnableDirection(new EnableDirectionCommand<string>("ambulance")), Command.ExecutionError.Tags.NoDirection },
        { OperatorCommand.NewDisableDirection(new DisableDirectionCommand<string>("ambulance")), Command.ExecutionError.Tags.NoDirection },
        { OperatorCommand.NewRemoveDirection(new RemoveDirectionCommand<string>("ambulance")), Command.ExecutionError.Tags.NoDirection },
    };

    /// <summary>
    /// "police" is there and enabled, "fire" is there and disabled, "ambulance" is not there.
    /// </summary>
    [Theory]
    [MemberData(nameof(DirectionRefusals))]
    public void ADirectionCommandThatDoesNotFitTheDirectionIsRefused(OperatorCommand command, int errorTag)
    {
        // "fire" is added but never enabled, so it stays disabled as a newly added direction does.
        var state = RunAll(Empty,
            OperatorCommand.NewAddDirection(new AddDirectionCommand<string>("police")),
            OperatorCommand.NewEnableDirection(new EnableDirectionCommand<string>("police")),
            OperatorCommand.NewAddDirection(new AddDirectionCommand<string>("fire")));

        var result = Run(state, command);

        Assert.True(result.IsError);
        // The error case must match the row's tag, so a refusal for some other reason fails the
        // row.
        Assert.Equal(errorTag, result.ErrorValue.Tag);
    }
}
