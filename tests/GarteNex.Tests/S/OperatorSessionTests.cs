/*
 * Tests the operator session state machine by running commands against a folded state and checking
 * either the events a command emits or the error it is refused with. Run builds the command's
 * execution, invokes its reader with an environment fixed at Noon, starts from a default execution
 * state and keeps only the result. RunAll folds each command's events through the reducer, so each
 * later command sees what the earlier ones recorded. Scenarios start from Started, a session
 * ensured for "shift-1", or from the initial state. They cover starting and ending a session, and
 * requesting, proposing, accepting, refusing and withdrawing a status.
 */
using System;
using System.Linq;
using GarteNex.Platform.Domain;
using GarteNex.S.OperatorSession;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.S.OperatorSession;

using SessionCommand = Command<string, string>;
using SessionEvent = Event<string, string>;
using SessionState = State<string, string>;

public class OperatorSessionTests
{
    static readonly DateTimeOffset Noon = new(2024, 1, 1, 12, 0, 0, TimeSpan.Zero);
    static readonly Status Break = Status.NewStatus("break");
    static readonly Status Lunch = Status.NewStatus("lunch");

    static FSharpResult<FSharpList<SessionEvent>, Command.ExecutionError> Run(SessionState state, SessionCommand command)
    {
        var execution = TCommandExecutionStateEvent<string, string>.Execute(state, command);
        // The environment's time is Noon, so every event timestamp compared below equals Noon; the
        // Unit payload is passed as null, and the final execution state is discarded.
        var (result, _) = execution.CommandExecution.Reader.Invoke(new CommandExecutionEnvironment<Unit>(Noon, null)).State.Invoke(default);
        return result;
    }

    /// <summary>Runs each command against the state folded so far; every one must pass.</summary>
    static SessionState RunAll(SessionState state, params SessionCommand[] commands) =>
        commands.Aggregate(state, (current, command) => Run(current, command).ResultValue.Aggregate(current, TStateEvent<string, string>.Reducer));

    /// <summary>
    /// A session for "shift-1" with no status, request or proposal, built once and used as the
    /// starting point of most scenarios.
    /// </summary>
    static readonly SessionState Started = RunAll(TStateEvent<string, string>.InitialState, SessionCommand.NewEnsure(new EnsureCommand<string>("shift-1")));

    static SessionCommand Request(Status status) => SessionCommand.NewRequestStatus(new RequestStatusCommand<string>("shift-1", status));
    static SessionCommand Propose(Status status) => SessionCommand.NewProposeStatus(new ProposeStatusCommand<string, string>("shift-1", status, "supervisor"));

    [Fact]
    public void ASessionStartsOnceThenAProposalIsAcceptedAndTheSessionEnds()
    {
        // Ensuring the session that already exists succeeds with no events, while ensuring a
        // second shift is refused with SessionBusy.
        Assert.Empty(Run(Started, SessionCommand.NewEnsure(new EnsureCommand<string>("shift-1"))).ResultValue);
        Assert.Equal(Command.ExecutionError.SessionBusy, Run(Started, SessionCommand.NewEnsure(new EnsureCommand<string>("shift-2"))).ErrorValue);

        var proposed = RunAll(Started, Propose(Break));
        // The proposal records the status, who proposed it and the environment's time.
        Assert.Equal(new ProposedStatusInfo<string>(Break, "supervisor", Noon), proposed.Item.Value.ProposedStatus.Value);
        var accepting = Run(proposed, SessionCommand.NewAcceptStatusProposal(new AcceptStatusProposalCommand<string>("shift-1", Break)));
        Assert.Equal(new[] { SessionEvent.NewStatusProposalAccepted(new StatusProposalAcceptedEvent(Break, Noon)) }, accepting.ResultValue);
        // Folding the accepted event sets the status to Break and clears the pending proposal.
        var working = accepting.ResultValue.Aggregate(proposed, TStateEvent<string, string>.Reducer);
        Assert.Equal(Break, working.Item.Value.Status.Value);
        Assert.True(working.Item.Value.ProposedStatus.IsNone);

        // Ending the session folds back to exactly the initial state; ending a shift that has no
        // session gives SessionNotFound.
        Assert.Equal(TStateEvent<string, string>.InitialState, RunAll(working, SessionCommand.NewEnd(new EndCommand<string>("shift-1"))));
        Assert.Equal(Command.ExecutionError.SessionNotFound, Run(working, SessionCommand.NewEnd(new EndCommand<string>("shift-2"))).ErrorValue);
    }

    [Fact]
    public void ARequestIsRecordedOnceAndAskingForTheProposedStatusAcceptsIt()
    {
        var requested = RunAll(Started, Request(Break));
        Assert.Equal(new RequestedStatusInfo(Break, Noon), requested.Item.Value.RequestedStatus.Value);
        // A second request for the same status is refused, and a request made with no session at
        // all gives SessionNotFound.
        Assert.Equal(Command.ExecutionError.StatusAlreadyRequested, Run(requested, Request(Break)).ErrorValue);
        Assert.Equal(Command.ExecutionError.SessionNotFound, Run(TStateEvent<string, string>.InitialState, Request(Break)).ErrorValue);

        // Requesting the status that is already proposed records no request; it emits the same
        // StatusProposalAccepted event that accepting the proposal would.
        var accepting = Run(RunAll(Started, Propose(Lunch)), Request(Lunch));
        Assert.Equal(new[] { SessionEvent.NewStatusProposalAccepted(new StatusProposalAcceptedEvent(Lunch, Noon)) }, accepting.ResultValue);
    }

    [Fact]
    public void TheOperatorsOwnStatusIsNeitherRequestedNorProposedAndAProposalIsMadeOnce()
    {
        var onBreak = RunAll(Started, Propose(Break), SessionCommand.NewAcceptStatusProposal(new AcceptStatusProposalCommand<string>("shift-1", Break)));
        // Once Break is assigned, both requesting it and proposing it are refused with
        // StatusAlreadyAssigned.
        Assert.Equal(Command.ExecutionError.StatusAlreadyAssigned, Run(onBreak, Request(Break)).ErrorValue);
        Assert.Equal(Command.ExecutionError.StatusAlreadyAssigned, Run(onBreak, Propose(Break)).ErrorValue);

        // A second proposal of Lunch is refused; accepting Lunch when nothing is proposed gives
        // StatusProposalNotFound.
        Assert.Equal(Command.ExecutionError.StatusAlreadyProposed, Run(RunAll(onBreak, Propose(Lunch)), Propose(Lunch)).ErrorValue);
        Assert.Equal(Command.ExecutionError.StatusProposalNotFound,
            Run(onBreak, SessionCommand.NewAcceptStatusProposal(new AcceptStatusProposalCommand<string>("shift-1", Lunch))).ErrorValue);
    }

    [Fact]
    public void ARequestIsRefusedOrWithdrawnAndAProposalWithdrawnOnlyForTheStatusAskedFor()
    {
        var requested = RunAll(Started, Request(Break));
        var refusing = Run(requested, SessionCommand.NewRefuseStatusRequest(new RefuseStatusRequestCommand<string, string>("shift-1", Break, "supervisor")));
        // The refusal event carries the status, the refuser and Noon, and folding it clears the
        // request.
        Assert.Equal(new[] { SessionEvent.NewStatusRequestRefused(new StatusRequestRefusedEvent<string>(Break, "supervisor", Noon)) }, refusing.ResultValue);
        Assert.True(refusing.ResultValue.Aggregate(requested, TStateEvent<string, string>.Reducer).Item.Value.RequestedStatus.IsNone);
        // A refusal must name the requested status: refusing Lunch while Break is requested gives
        // StatusRequestNotFound.
        Assert.Equal(Command.ExecutionError.StatusRequestNotFound,
            Run(requested, SessionCommand.NewRefuseStatusRequest(new RefuseStatusRequestCommand<string, string>("shift-1", Lunch, "supervisor"))).ErrorValue);

        // Cancelling clears the request; cancelling when nothing was requested gives
        // StatusRequestNotFound.
        Assert.True(RunAll(requested, SessionCommand.NewCancelStatusRequest(new CancelStatusRequestCommand<string>("shift-1", Break))).Item.Value.RequestedStatus.IsNone);
        Assert.Equal(Command.ExecutionError.StatusRequestNotFound,
            Run(Started, SessionCommand.NewCancelStatusRequest(new CancelStatusRequestCommand<string>("shift-1", Break))).ErrorValue);

        var proposed = RunAll(Started, Propose(Lunch));
        // Cancelling the proposal gives back exactly Started, so a proposal leaves nothing behind
        // once withdrawn; cancelling Break while Lunch is proposed is refused.
        Assert.Equal(Started, RunAll(proposed, SessionCommand.NewCancelStatusProposal(new CancelStatusProposalCommand<string>("shift-1", Lunch))));
        Assert.Equal(Command.ExecutionError.StatusProposalNotFound,
            Run(proposed, SessionCommand.NewCancelStatusProposal(new CancelStatusProposalCommand<string>("shift-1", Break))).ErrorValue);
    }
}
