/*
 * Checks the contact office's command execution and fold. Run executes one command at a fixed
 * time, and RunAll folds each accepted command's events into the state with TStateEvent.Reducer
 * before running the next command, so a sequence sees its own effects. The tests check that a
 * command yields one event stamped with the environment's time and that adding then removing
 * everything returns the initial state. They also check that commands which change nothing or
 * remove what is missing are refused with their own error.
 */
using System;
using System.Linq;
using GarteNex.P.ContactOffice;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.P.ContactOffice;

public class ContactOfficeTests
{
    /// <summary>
    /// The fixed time every produced event is expected to carry.
    /// </summary>
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly PhoneNumber Desk = PhoneNumber.NewPhoneNumber("995322000111");
    static readonly PhoneNumber Hotline = PhoneNumber.NewPhoneNumber("995322000112");

    static FSharpResult<FSharpList<Event>, ExecutionError> Run(State state, Command command)
    {
        // The execution is built with Unit type arguments; its reader gets an environment holding
        // Noon and null, the state step runs from null, and only the result half of the pair is
        // kept.
        var execution = CommandModule.execute<Unit, Unit>(state, command);
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(Noon, null)).State.Invoke(null);
        return result;
    }

    /// <summary>Runs each command against the state folded so far; every one must pass.</summary>
    static State RunAll(State state, params Command[] commands) =>
        commands.Aggregate(state, (current, command) => Run(current, command).ResultValue.Aggregate(current, TStateEvent.Reducer));

    [Fact]
    public void EachCommandGivesOneEventStampedWithTheEnvironmentsTimeAndTheFoldAppliesIt()
    {
        var initial = TStateEvent.InitialState;

        // A single name update yields exactly one NameUpdated event carrying Noon.
        var named = Run(initial, Command.NewUpdateName(new UpdateNameCommand("Tbilisi office")));
        Assert.Equal(new[] { Event.NewNameUpdated(new NameUpdatedEvent("Tbilisi office", Noon)) }, named.ResultValue);

        var state = RunAll(initial,
            Command.NewUpdateName(new UpdateNameCommand("Tbilisi office")),
            Command.NewAddTag(new AddTagCommand("police")),
            Command.NewAddTag(new AddTagCommand("fire")),
            Command.NewAddPrivatePhoneNumber(new AddPrivatePhoneNumberCommand(Desk)),
            Command.NewAddPublicPhoneNumber(new AddPublicPhoneNumberCommand(Desk)),
            Command.NewAddPublicPhoneNumber(new AddPublicPhoneNumberCommand(Hotline)));
        Assert.Equal("Tbilisi office", state.Name.Value);
        // Tags enumerate in alphabetical order here, not in the order they were added.
        Assert.Equal(new[] { "fire", "police" }, state.Tags);
        // Desk sits in both the private and the public numbers: the two lists are kept separately.
        Assert.Equal(new[] { Desk }, state.PrivatePhoneNumbers);
        Assert.Equal(new[] { Desk, Hotline }, state.PublicPhoneNumbers);

        var emptied = RunAll(state,
            Command.NewRemoveName(),
            Command.NewRemoveTag(new RemoveTagCommand("police")),
            Command.NewRemoveTag(new RemoveTagCommand("fire")),
            Command.NewRemovePrivatePhoneNumber(new RemovePrivatePhoneNumberCommand(Desk)),
            Command.NewRemovePublicPhoneNumber(new RemovePublicPhoneNumberCommand(Desk)),
            Command.NewRemovePublicPhoneNumber(new RemovePublicPhoneNumberCommand(Hotline)));
        // Removing everything that was added gives back a state equal to the initial one.
        Assert.Equal(initial, emptied);
    }

    /// <summary>
    /// Each command is paired with the error it must draw against the state built in the theory;
    /// removing "Police" while "police" is held is refused, so tag matching is case-sensitive.
    /// </summary>
    public static TheoryData<Command, ExecutionError> Refusals => new()
    {
        { Command.NewUpdateName(new UpdateNameCommand("Tbilisi office")), ExecutionError.NameUpdateWithTheSameValue },
        { Command.NewAddTag(new AddTagCommand("police")), ExecutionError.TagAlreadyExists },
        { Command.NewRemoveTag(new RemoveTagCommand("Police")), ExecutionError.NoTag },
        { Command.NewAddPrivatePhoneNumber(new AddPrivatePhoneNumberCommand(Desk)), ExecutionError.PrivatePhoneNumberAlreadyExists },
        { Command.NewRemovePrivatePhoneNumber(new RemovePrivatePhoneNumberCommand(Hotline)), ExecutionError.NoPrivatePhoneNumber },
        { Command.NewAddPublicPhoneNumber(new AddPublicPhoneNumberCommand(Hotline)), ExecutionError.PublicPhoneNumberAlreadyExists },
        { Command.NewRemovePublicPhoneNumber(new RemovePublicPhoneNumberCommand(Desk)), ExecutionError.NoPublicPhoneNumber },
    };

    /// <summary>
    /// The office holds the name, the tag "police", Desk as a private number and Hotline as a
    /// public one: the two sets are checked apart.
    /// </summary>
    [Theory]
    [MemberData(nameof(Refusals))]
    public void ACommandThatChangesNothingOrRemovesWhatIsNotThereIsRefused(Command command, ExecutionError error)
    {
        var state = RunAll(TStateEvent.InitialState,
            Command.NewUpdateName(new UpdateNameCommand("Tbilisi office")),
            Command.NewAddTag(new AddTagCommand("police")),
            Command.NewAddPrivatePhoneNumber(new AddPrivatePhoneNumberCommand(Desk)),
            Command.NewAddPublicPhoneNumber(new AddPublicPhoneNumberCommand(Hotline)));

        var result = Run(state, command);

        // A refused command produces no events; the result is the error itself.
        Assert.True(result.IsError);
        Assert.Equal(error, result.ErrorValue);
    }

    [Fact]
    public void RemovingTheNameOfAnOfficeWithoutOneIsRefused()
    {
        // The initial state has no name to remove.
        var result = Run(TStateEvent.InitialState, Command.NewRemoveName());

        Assert.Equal(ExecutionError.NoName, result.ErrorValue);
    }
}
