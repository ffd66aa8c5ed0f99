/*
 * Rebuilds an operator's session from its events. initial gives the empty state, and reducer takes
 * a state and one event and returns the next state, so replaying events in order from initial
 * yields the current state. The state wraps an optional Session: a started event always opens a
 * new one, and an ended event removes it. Between these, request and proposal events set or clear
 * the open request and proposal, and an accepted proposal becomes the granted status.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

[CompilationMapping(SourceConstructFlags.Module)]
public static class State
{
    /// <summary>
    /// No session: the operator has not started one, or the last one ended.
    /// </summary>
    [CompilationSourceName("initial")]
    public static State<Episode, Proposer> initial<Episode, Proposer>() =>
        State<Episode, Proposer>.NewState(FSharpValueOption<Session<Episode, Proposer>>.None);

    /// <summary>
    /// Folds one event into the state. An event that needs a session while there is none leaves
    /// the state as it is.
    /// </summary>
    [CompilationSourceName("reducer")]
    public static State<Episode, Proposer> reducer<Episode, Proposer>(State<Episode, Proposer> state, Event<Episode, Proposer> @event)
    {
        // Checked before the empty-state guard. A start therefore opens a session even when none
        // is present, and it discards any open session along with its status, request and
        // proposal.
        if (@event is Event<Episode, Proposer>.Started started)
        {
            return State<Episode, Proposer>.NewState(FSharpValueOption<Session<Episode, Proposer>>.NewValueSome(new Session<Episode, Proposer>(
                started.item.episode,
                FSharpValueOption<Status>.None,
                FSharpValueOption<RequestedStatusInfo>.None,
                FSharpValueOption<ProposedStatusInfo<Proposer>>.None)));
        }
        // Reached for every other event when there is no session, including a second end, which is
        // therefore ignored.
        if (state.item.IsNone)
        {
            return state;
        }
        Session<Episode, Proposer> session = state.item.Value;
        FSharpValueOption<Status> status = session.status;
        FSharpValueOption<RequestedStatusInfo> requested = session.requestedStatus;
        FSharpValueOption<ProposedStatusInfo<Proposer>> proposed = session.proposedStatus;
        // Cancel and refuse clear the request without checking that their status matches the open
        // one. An event case not matched here keeps all three values and still rebuilds the
        // session.
        switch (@event)
        {
            case Event<Episode, Proposer>.StatusRequested statusRequested:
                requested = FSharpValueOption<RequestedStatusInfo>.NewValueSome(new RequestedStatusInfo(statusRequested.item.status, statusRequested.item.time));
                break;
            case Event<Episode, Proposer>.StatusRequestCancelled:
            case Event<Episode, Proposer>.StatusRequestRefused:
                requested = FSharpValueOption<RequestedStatusInfo>.None;
                break;
            case Event<Episode, Proposer>.StatusProposed statusProposed:
                proposed = FSharpValueOption<ProposedStatusInfo<Proposer>>.NewValueSome(
                    new ProposedStatusInfo<Proposer>(statusProposed.item.status, statusProposed.item.proposer, statusProposed.item.time));
                break;
            case Event<Episode, Proposer>.StatusProposalCancelled:
                proposed = FSharpValueOption<ProposedStatusInfo<Proposer>>.None;
                break;
            case Event<Episode, Proposer>.StatusProposalAccepted statusProposalAccepted:
                // The accepted status is the operator's now; whatever was still asked for or
                // proposed is settled by it.
                status = FSharpValueOption<Status>.NewValueSome(statusProposalAccepted.item.statusValue);
                requested = FSharpValueOption<RequestedStatusInfo>.None;
                proposed = FSharpValueOption<ProposedStatusInfo<Proposer>>.None;
                break;
            // Drops the session, so any request or proposal event that follows is ignored until
            // the next start.
            case Event<Episode, Proposer>.Ended:
                return State<Episode, Proposer>.NewState(FSharpValueOption<Session<Episode, Proposer>>.None);
        }
        // Example: after Started(E) then StatusRequested(Break, t1), this returns episode E with
        // no status, request (Break, t1) and no proposal. A following
        // StatusProposalAccepted(Available) then gives status Available with both open items
        // cleared.
        return State<Episode, Proposer>.NewState(FSharpValueOption<Session<Episode, Proposer>>.NewValueSome(
            new Session<Episode, Proposer>(session.episode, status, requested, proposed)));
    }
}
