/*
 * Tests the messaging session aggregate, a conversation that is either open, with a status for its
 * operators, or closed, keeping its last open session. Run executes one command at the Noon time
 * and returns its events or its error. RunAll gives each command the state folded from the events
 * of the commands before it, so a sequence reads like the life of one conversation. OperatorsOf
 * casts to the open case, so it works only on states known to be open.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.S.MessagingSession;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.S.MessagingSession;

using SessionCommand = Command<string, string>;
using SessionEvent = Event<string, string>;
using SessionState = State<string, string>;

public class MessagingSessionTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly GarteNex.Shared.Direction Police = GarteNex.Shared.Direction.NewDirection("police");

    static FSharpResult<FSharpList<SessionEvent>, Command.ExecutionError> Run(SessionState state, SessionCommand command)
    {
        var execution = TCommandExecutionStateEvent<string, string>.Execute(state, command);
        // Only the result is kept; the state the step leaves is discarded.
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(Noon, null)).State.Invoke(default);
        return result;
    }

    /// <summary>Runs each command against the state folded so far; every one must pass.</summary>
    static SessionState RunAll(SessionState state, params SessionCommand[] commands) =>
        commands.Aggregate(state, (current, command) => Run(current, command).ResultValue.Aggregate(current, TStateEvent<string, string>.Reducer));

    static SessionCommand Assign(string @operator) => SessionCommand.NewAssignOperator(new AssignOperatorCommand<string>(@operator));
    static SessionCommand Revoke(string @operator, FSharpValueOption<string> direction) => SessionCommand.NewRevokeOperator(new RevokeOperatorCommand<string, string>(@operator, direction));

    static SessionOperatorsStatus<string, string> OperatorsOf(SessionState state) => ((SessionState.Open)state).Item.OperatorsStatus;

    [Fact]
    public void AConversationOpensTakesOperatorsOnAndOffAndClosesKeepingItsLastSession()
    {
        // Opening from the initial state yields one BecameOpen event holding the direction and
        // Noon.
        var opening = Run(TStateEvent<string, string>.InitialState, SessionCommand.NewOpen(new OpenCommand(Police)));
        Assert.Equal(new[] { SessionEvent.NewBecameOpen(new BecameOpenEvent(Police, Noon)) }, opening.ResultValue);
        var open = opening.ResultValue.Aggregate(TStateEvent<string, string>.InitialState, TStateEvent<string, string>.Reducer);

        var twoOperators = RunAll(open, Assign("ana"), Assign("beka"));
        // Assigned operators are listed in the order they were assigned.
        Assert.Equal(new[] { "ana", "beka" }, ((SessionOperatorsStatus<string, string>.Assigned)OperatorsOf(twoOperators)).Item.Operators);
        // Revoking both operators, the last one with a direction, leaves the status Assignable
        // with that direction.
        var waiting = RunAll(twoOperators, Revoke("ana", FSharpValueOption<string>.None), Revoke("beka", FSharpValueOption<string>.NewValueSome("dispatch")));
        Assert.Equal("dispatch", ((SessionOperatorsStatus<string, string>.Assignable)OperatorsOf(waiting)).Item.Direction.Value);

        var closed = RunAll(waiting, SessionCommand.Close);
        // Closing stores the open session exactly as it was just before the close.
        Assert.Equal(((SessionState.Open)waiting).Item, ((SessionState.Closed)closed).Item.LastSession.Value);
    }

    [Fact]
    public void OpeningAndAssigningAtOnceGivesBothEventsAndAnOpenConversationIsNotOpenedAgain()
    {
        // OpenAndAssign yields the open event and then the assignment, both at Noon.
        var opening = Run(TStateEvent<string, string>.InitialState, SessionCommand.NewOpenAndAssign(new OpenAndAssignCommand<string>(Police, "ana")));
        Assert.Equal(new[]
        {
            SessionEvent.NewBecameOpen(new BecameOpenEvent(Police, Noon)),
            SessionEvent.NewOperatorAssigned(new OperatorAssignedEvent<string>("ana", Noon)),
        }, opening.ResultValue);

        var open = opening.ResultValue.Aggregate(TStateEvent<string, string>.InitialState, TStateEvent<string, string>.Reducer);
        // An open conversation refuses both opening commands with AlreadyOpen.
        Assert.Equal(Command.ExecutionError.AlreadyOpen, Run(open, SessionCommand.NewOpen(new OpenCommand(Police))).ErrorValue);
        Assert.Equal(Command.ExecutionError.AlreadyOpen, Run(open, SessionCommand.NewOpenAndAssign(new OpenAndAssignCommand<string>(Police, "beka"))).ErrorValue);
    }

    [Fact]
    public void OperatorsAreAssignedOnceRevokedOnlyWhenOnAndNothingButOpeningWorksOnAClosedConversation()
    {
        var open = RunAll(TStateEvent<string, string>.InitialState, SessionCommand.NewOpenAndAssign(new OpenAndAssignCommand<string>(Police, "ana")));
        // Assigning an operator who is already on fails, and revoking one who is not on fails.
        Assert.Equal(Command.ExecutionError.OperatorAlreadyAssigned, Run(open, Assign("ana")).ErrorValue);
        Assert.Equal(Command.ExecutionError.OperatorNotAssigned, Run(open, Revoke("beka", FSharpValueOption<string>.None)).ErrorValue);

        var closed = RunAll(open, SessionCommand.Close);
        // A closed conversation refuses assign, revoke and a second close, all with Closed.
        Assert.Equal(Command.ExecutionError.Closed, Run(closed, Assign("beka")).ErrorValue);
        Assert.Equal(Command.ExecutionError.Closed, Run(closed, Revoke("ana", FSharpValueOption<string>.None)).ErrorValue);
        Assert.Equal(Command.ExecutionError.Closed, Run(closed, SessionCommand.Close).ErrorValue);
    }
}
