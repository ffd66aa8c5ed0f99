/*
 * Tests the access rights aggregate. Each CommandModule function builds a command execution
 * directly, without taking a state. Run invokes that execution with an environment fixed at Noon
 * and a null Unit state. Apply folds each command's single event into the state through
 * StateModule.reducer, starting from StateModule.initial. The main test grants rights across
 * calls, employee details, messaging, operator directions, statuses, export and conversation
 * statuses. It then withdraws them and compares the whole resulting record. Other tests check the
 * event timestamp, the refusal of an inverted range, and how a failing check passed to
 * EnableStatusesAccessCommand stops that command.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.T.Access;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using AccessState = GarteNex.T.Access.State;
using ExecutionError = GarteNex.T.Access.CommandModule.ExecutionError;

namespace GarteNex.Tests.T.Access;

public class AccessTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// The range runs from seven days before Noon to Noon, starting before it ends, so commands
    /// that take it accept it.
    /// </summary>
    static readonly GarteNex.T.Access.Range LastWeek = new(Noon.AddDays(-7), Noon);

    static FSharpResult<FSharpList<Event>, ExecutionError> Run(CommandExecution<CommandExecutionEnvironment<Unit>, Unit, ExecutionError, FSharpList<Event>> execution)
    {
        // The Unit execution state is passed as null; the final state is discarded.
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(Noon, null)).State.Invoke(null);
        return result;
    }

    /// <summary>Runs each command and folds its events; every one must pass with exactly one event.</summary>
    static AccessState Apply(AccessState state, params CommandExecution<CommandExecutionEnvironment<Unit>, Unit, ExecutionError, FSharpList<Event>>[] commands) =>
        commands.Aggregate(state, (current, command) =>
        {
            var events = Run(command).ResultValue;
            // Each command must yield exactly one event; zero events or two events fail the test
            // here.
            Assert.Single(events);
            return events.Aggregate(current, StateModule.reducer);
        });

    /// <summary>
    /// A check that succeeds with Unit and leaves the state as it is; EnableStatusesAccessCommand
    /// takes it as its second argument.
    /// </summary>
    static readonly MState<Unit, FSharpResult<Unit, ExecutionError>> Passes = MState.ret<Unit, ExecutionError, Unit>(null);

    [Fact]
    public void EachCommandGivesItsEventAndTheFoldGrantsThenTakesAwayTheRight()
    {
        var granted = Apply(StateModule.initial,
            CommandModule.enableCallsLiveListen<Unit, Unit>(),
            CommandModule.updateAnyListCallsAccess<Unit, Unit>(new UpdateAnyListCallsAccessCommand(LastWeek, FSharpValueOption<ListenToRecordingListCallsAccess>.NewValueSome(ListenToRecordingListCallsAccess.Instance))),
            CommandModule.enableEmployeeDetailsAccess<Unit, Unit>(new EnableEmployeeDetailsAccessCommand(Level.Any)),
            CommandModule.enableMessagingSessionsAccess<Unit, Unit>(new EnableMessagingSessionsAccessCommand(FSharpValueOption<SendSmsAccess>.NewValueSome(SendSmsAccess.Instance))),
            CommandModule.enableOperatorDirectionsAccess<Unit, Unit>(new EnableOperatorDirectionsAccessCommand(Level.Mine)),
            CommandModule.EnableStatusesAccessCommand<Unit, Unit>(new EnableStatusesAccessCommand(Level.Any), Passes),
            CommandModule.enableExportAccess<Unit, Unit>(),
            CommandModule.updateMineConversationStatusesAccess<Unit, Unit>(new UpdateMineConversationStatusesAccessCommand(LastWeek)),
            CommandModule.updateAnyConversationStatusesAccess<Unit, Unit>(new UpdateAnyConversationStatusesAccessCommand(LastWeek)));

        var access = granted.Item;
        Assert.True(access.Calls.LiveListen.IsSome);
        // The any-level list-calls right keeps both the range and the listen-to-recording option
        // from its command.
        Assert.Equal(new ListCallsAccessLevel(LastWeek, FSharpValueOption<ListenToRecordingListCallsAccess>.NewValueSome(ListenToRecordingListCallsAccess.Instance)), access.Calls.ListCalls.Any.Value);
        Assert.Equal(Level.Any, access.EmployeeDetails.Value.Employees);
        Assert.True(access.MessagingSessions.Value.SendSms.IsSome);
        Assert.Equal(Level.Mine, access.OperatorDirections.Value.Directions);
        Assert.Equal(Level.Any, access.Statuses.Value.Statuses);
        Assert.True(access.Export.IsSome);
        // Both conversation-status ranges equal LastWeek.
        Assert.Equal((LastWeek, LastWeek), (access.ConversationStatuses.Mine.Value, access.ConversationStatuses.Any.Value));

        // Call-to-external-number and search were never granted, yet disabling them still yields
        // exactly one event each under Apply.
        var withdrawn = Apply(granted,
            CommandModule.disableCallsLiveListen<Unit, Unit>(),
            CommandModule.disableCallToExternalNumber<Unit, Unit>(),
            CommandModule.disableEmployeeDetailsAccess<Unit, Unit>(),
            CommandModule.disableMessagingSessionsAccess<Unit, Unit>(),
            CommandModule.disableOperatorDirectionsAccess<Unit, Unit>(),
            CommandModule.disableExportAccess<Unit, Unit>(),
            CommandModule.removeMineConversationStatusesAccess<Unit, Unit>(),
            CommandModule.handle<Unit, Unit>(null, new RemoveAnyConversationStatusesAccessCommand()),
            CommandModule.disableSearchAccess<Unit, Unit>());

        // Only the list-calls right, which no command here takes away, stays.
        var expected = new GarteNex.T.Access.Access(
            new CallsAccess(access.Calls.ListCalls, FSharpValueOption<LiveListenCallsAccess>.ValueNone, FSharpValueOption<CallToExternalNumberAccess>.ValueNone),
            FSharpValueOption<MessagingSessionsAccess>.ValueNone, FSharpValueOption<EmployeeDetailsAccess>.ValueNone, FSharpValueOption<PhoneBookAccess>.ValueNone,
            FSharpValueOption<OperatorSessionAccess>.ValueNone, FSharpValueOption<OperatorDirectionsAccess>.ValueNone, access.Statuses, FSharpValueOption<ExportAccess>.ValueNone,
            new ConversationStatusesAccess(FSharpValueOption<GarteNex.T.Access.Range>.ValueNone, FSharpValueOption<GarteNex.T.Access.Range>.ValueNone),
            FSharpValueOption<SearchAccess>.ValueNone);
        // The whole record is compared, so a right left in place or cleared when it should have
        // stayed fails here; Statuses and ListCalls are carried over from the granted state.
        Assert.Equal(expected, withdrawn.Item);
    }

    [Fact]
    public void EachEventIsStampedWithTheEnvironmentsTime()
    {
        var events = Run(CommandModule.updateMineConversationStatusesAccess<Unit, Unit>(new UpdateMineConversationStatusesAccessCommand(LastWeek))).ResultValue;

        // The event carries the command's range and the environment's time, Noon.
        Assert.Equal(new[] { Event.NewMineConversationStatusesAccessUpdated(new MineConversationStatusesAccessUpdatedEvent(LastWeek, Noon)) }, events);
    }

    [Fact]
    public void ASpanEndingBeforeItBeginsIsRefusedWithNoEvent()
    {
        // The range ends one day before it starts, so the command gives InvalidRange and an error
        // result instead of events.
        var result = Run(CommandModule.updateAnyConversationStatusesAccess<Unit, Unit>(new UpdateAnyConversationStatusesAccessCommand(new GarteNex.T.Access.Range(Noon, Noon.AddDays(-1)))));

        Assert.True(result.IsError);
        Assert.Equal(ExecutionError.InvalidRange, result.ErrorValue);
    }

    [Fact]
    public void AFailedCheckStopsTheCommandBeforeAnyEvent()
    {
        // A check that returns Error InvalidRange and passes the state through unchanged.
        var failing = new MState<Unit, FSharpResult<Unit, ExecutionError>>(FuncConvert.FromFunc<Unit, ValueTuple<FSharpResult<Unit, ExecutionError>, Unit>>(s => (FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.InvalidRange), s)));

        var result = Run(CommandModule.EnableStatusesAccessCommand<Unit, Unit>(new EnableStatusesAccessCommand(Level.Any), failing));

        Assert.True(result.IsError);
        // The error is the one the check returned, passed through as is, and no events come out.
        Assert.Equal(ExecutionError.InvalidRange, result.ErrorValue);
    }
}
