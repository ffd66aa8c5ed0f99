/*
 * Drives three S aggregates in turn, each through a sequence of commands in which the state
 * returned by one Program.Step call is passed into the next. For each aggregate, a local function
 * fixes the command module's execute function and reducer, and passes F# unit (null) as the
 * service along with a fresh ExecutionState. Step discards the execution state it gets back, so
 * every command starts from the same random seeds 1, 2, 3, 4. A refused command prints its error
 * and returns the state unchanged, so the following commands run against the last accepted state.
 */
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DomainExample.Program;
using Operator = GarteNex.S.Operator;
using OperatorSession = GarteNex.S.OperatorSession;
using MessagingSession = GarteNex.S.MessagingSession;
using Direction = GarteNex.Shared.Direction;

namespace DomainExample;

/// <summary>GarteNex.S (part 010): an operator's directions and centres, an operator's status session, a messaging session.</summary>
public static class SExample
{
    public static void Run()
    {
        Title("S / Operator");
        // Starts with an empty map of DirectionState keyed by string and two empty sets, all three
        // type arguments being string.
        var op = new Operator.State<string, string, string>(MapModule.Empty<string, Operator.DirectionState>(), SetModule.Empty<string>(), SetModule.Empty<string>());
        // execute reads the state passed in, so each call must get the state returned by the
        // previous call; Step then folds the accepted events with Operator.State.reducer.
        Operator.State<string, string, string> Op(string label, Operator.State<string, string, string> state, Operator.Command<string, string, string> command) =>
            Step(label, state, (Unit)null, ExecutionState, Operator.Command.execute<string, string, string, Unit, CommandExecutionState>(state, command), Operator.State.reducer);
        op = Op("AddDirection police", op, Operator.Command<string, string, string>.NewAddDirection(new Operator.AddDirectionCommand<string>("police")));
        op = Op("EnableDirection police", op, Operator.Command<string, string, string>.NewEnableDirection(new Operator.EnableDirectionCommand<string>("police")));
        op = Op("AddCentre tbilisi", op, Operator.Command<string, string, string>.NewAddCentre(new Operator.AddCentreCommand<string>("tbilisi")));
        // Repeats the earlier EnableDirection on the same key; whether this gives events or a
        // refusal is decided by Operator.Command.execute, and Step prints either.
        op = Op("EnableDirection police again", op, Operator.Command<string, string, string>.NewEnableDirection(new Operator.EnableDirectionCommand<string>("police")));
        op = Op("DisableDirection police", op, Operator.Command<string, string, string>.NewDisableDirection(new Operator.DisableDirectionCommand<string>("police")));
        op = Op("RemoveDirection police", op, Operator.Command<string, string, string>.NewRemoveDirection(new Operator.RemoveDirectionCommand<string>("police")));
        // Names a group that no command above adds, so the printed result is the module's answer
        // for an unknown group.
        op = Op("RemoveGroup night", op, Operator.Command<string, string, string>.NewRemoveGroup(new Operator.RemoveGroupCommand<string>("night")));

        Title("S / OperatorSession");
        // This module's initial state, Execute and Reducer are reached through the TStateEvent and
        // TCommandExecutionStateEvent types, but Step is called the same way.
        var session = OperatorSession.TStateEvent<string, string>.InitialState;
        OperatorSession.State<string, string> Session(string label, OperatorSession.State<string, string> state, OperatorSession.Command<string, string> command) =>
            Step(label, state, (Unit)null, ExecutionState, OperatorSession.TCommandExecutionStateEvent<string, string>.Execute(state, command), OperatorSession.TStateEvent<string, string>.Reducer);
        // Built once so that the request, refusal and cancellations below all carry the same break
        // status.
        var onBreak = OperatorSession.Status.NewStatus("break");
        var available = OperatorSession.Status.NewStatus("available");
        session = Session("Ensure shift-1", session, OperatorSession.Command<string, string>.NewEnsure(new OperatorSession.EnsureCommand<string>("shift-1")));
        session = Session("RequestStatus break", session, OperatorSession.Command<string, string>.NewRequestStatus(new OperatorSession.RequestStatusCommand<string>("shift-1", onBreak)));
        // The third argument names who refuses; the next line makes the same request again before
        // it is cancelled.
        session = Session("RefuseStatusRequest break by supervisor", session, OperatorSession.Command<string, string>.NewRefuseStatusRequest(new OperatorSession.RefuseStatusRequestCommand<string, string>("shift-1", onBreak, "supervisor")));
        session = Session("RequestStatus break", session, OperatorSession.Command<string, string>.NewRequestStatus(new OperatorSession.RequestStatusCommand<string>("shift-1", onBreak)));
        session = Session("CancelStatusRequest break", session, OperatorSession.Command<string, string>.NewCancelStatusRequest(new OperatorSession.CancelStatusRequestCommand<string>("shift-1", onBreak)));
        // A second cancellation of the same request; its outcome comes from the module, and a
        // refusal leaves session as it was.
        session = Session("CancelStatusRequest break again", session, OperatorSession.Command<string, string>.NewCancelStatusRequest(new OperatorSession.CancelStatusRequestCommand<string>("shift-1", onBreak)));
        session = Session("ProposeStatus available by supervisor", session, OperatorSession.Command<string, string>.NewProposeStatus(new OperatorSession.ProposeStatusCommand<string, string>("shift-1", available, "supervisor")));
        session = Session("CancelStatusProposal available", session, OperatorSession.Command<string, string>.NewCancelStatusProposal(new OperatorSession.CancelStatusProposalCommand<string>("shift-1", available)));

        Title("S / MessagingSession");
        var chat = MessagingSession.TStateEvent<Direction, string>.InitialState;
        // Direction is the shared wrapper type, so each direction is built with
        // Direction.NewDirection around a string.
        MessagingSession.State<Direction, string> Chat(string label, MessagingSession.State<Direction, string> state, MessagingSession.Command<Direction, string> command) =>
            Step(label, state, (Unit)null, ExecutionState, MessagingSession.TCommandExecutionStateEvent<Direction, string>.Execute(state, command), MessagingSession.TStateEvent<Direction, string>.Reducer);
        chat = Chat("OpenAndAssign police to operator-1", chat, MessagingSession.Command<Direction, string>.NewOpenAndAssign(new MessagingSession.OpenAndAssignCommand<string>(Direction.NewDirection("police"), "operator-1")));
        chat = Chat("AssignOperator operator-2", chat, MessagingSession.Command<Direction, string>.NewAssignOperator(new MessagingSession.AssignOperatorCommand<string>("operator-2")));
        // ValueNone leaves the revocation's optional Direction unset.
        chat = Chat("RevokeOperator operator-1", chat, MessagingSession.Command<Direction, string>.NewRevokeOperator(new MessagingSession.RevokeOperatorCommand<Direction, string>("operator-1", FSharpValueOption<Direction>.ValueNone)));
        // Close carries no data, so it is a ready-made case value rather than a New constructor.
        chat = Chat("Close", chat, MessagingSession.Command<Direction, string>.Close);
        // Sent after Close, so the output shows how the closed session answers an assignment.
        chat = Chat("AssignOperator operator-3 after close", chat, MessagingSession.Command<Direction, string>.NewAssignOperator(new MessagingSession.AssignOperatorCommand<string>("operator-3")));
    }
}
