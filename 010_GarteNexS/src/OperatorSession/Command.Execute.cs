/*
 * Turns an operator session command into a deferred execution: a reader from the command
 * environment to a state step that yields either a list of events or an ExecutionError. execute
 * looks up the session for the command's episode in the given State while the execution is built,
 * and the rule checks read that session rather than the running state value. The continuation and
 * state classes are the pieces those steps are made of: a session or request lookup feeds a
 * continuation, which chains a check and a time read into one event. Within a step chain the state
 * value is threaded in order, each step receiving the state the previous one returned.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.S.OperatorSession;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Command
{
    internal sealed partial class UnitResultPairer<e>
    {
        /// <summary>
        /// Fixed result this pairer stands for, set once by the constructor;
        /// CancelStatusProposalContinuation gives it Ok of unit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> Result;

        [DebuggerNonUserCode]
        internal UnitResultPairer(FSharpResult<Unit, ExecutionError> a)
        {
            Result = a;
        }
    }

    internal sealed partial class ProposalCancelDeferred<d, a, c, e>
    {
        /// <summary>
        /// Keeps the command and builder for the runner, and the check reader whose outcome decides
        /// whether the runner is reached.
        /// </summary>
        [DebuggerNonUserCode]
        internal ProposalCancelDeferred(CancelStatusProposalCommand<a> command, CommandExecution.Builder b, Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> reader)
        {
            this.command = command;
            ExecutionBuilder = b;
            this.reader = reader;
        }

        /// <summary>
        /// Runs the proposal check, then, only when it passed, the runner that stamps the
        /// cancellation with this environment's time.
        /// </summary>
        public override MState<e, FSharpResult<FSharpList<Event<a, c>>, ExecutionError>> Invoke(CommandExecutionEnvironment<d> environment)
        {
            // The runner is a function of Unit, so building it here with this environment does
            // nothing yet; ResultContinuation decides whether to call it.
            FSharpFunc<Unit, MState<e, FSharpResult<FSharpList<Event<a, c>>, ExecutionError>>> famb = new ProposalCancelRunner<d, a, c, e>(command, ExecutionBuilder, environment);
            // Applying the check reader to the environment only yields a state step; no state is
            // read until the returned MState is run.
            MState<e, FSharpResult<Unit, ExecutionError>> check = reader.Reader.Invoke(environment);
            return new MState<e, FSharpResult<FSharpList<Event<a, c>>, ExecutionError>>(new ResultContinuation<a, c, e>(famb, check));
        }
    }

    /// <summary>
    /// Carries an error read from the session step on as the command's result; the state passes
    /// through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ErrorEventsState<TReadModel, TDomainEvent, TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState>>
    {
        /// <summary>
        /// Public and mutable; the one construction here, in BindStatusInfoState, passes an Error.
        /// </summary>
        public FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError> result;

        internal ErrorEventsState(FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Example: with result Error StatusRequestNotFound and state s, Invoke returns that error
        /// paired with the same s.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState> Invoke(TState s) =>
            new ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState>(result, s);
    }

    /// <summary>
    /// CancelStatusProposal, once the session is read: the proposal must be for the command's
    /// status, else StatusProposalNotFound.
    /// </summary>
    [Serializable]
    internal sealed class CancelStatusProposalContinuation<TSession, TError, TReadModel, TDomainEvent, TState> : FSharpFunc<Session<TReadModel, TSession>, MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>>
    {
        /// <summary>
        /// Public, mutable fields set at construction and read when Invoke receives the session, so
        /// reassigning one before then changes what runs.
        /// </summary>
        public CancelStatusProposalCommand<TReadModel> command;

        public CommandExecution.Builder builder;

        public CommandExecutionEnvironment<TError> environment;

        internal CancelStatusProposalContinuation(CancelStatusProposalCommand<TReadModel> command, CommandExecution.Builder builder, CommandExecutionEnvironment<TError> environment)
        {
            this.command = command;
            this.builder = builder;
            this.environment = environment;
        }

        public override MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>> Invoke(Session<TReadModel, TSession> session)
        {
            // The check is picked from the session handed in: a session whose proposedStatus is
            // None, or holds a status other than command.zi, takes the StatusProposalNotFound
            // branch; a match gives a step yielding Ok of unit.
            Reader<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>> check = isProposed(session, command.zi)
                ? new Reader<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new StateProvider<TError, TState>(
                    new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultPairer<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null)))))
                : new Reader<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new StateSupplier<TError, TState>(
                    new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultCarrier<TState>(FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.StatusProposalNotFound)))));
            // The environment stored at construction is applied here, so the deferred check and
            // its runner see the same environment.
            return new ProposalCancelDeferred<TError, TReadModel, TDomainEvent, TState>(command, builder, check).Invoke(environment);
        }
    }

    /// <summary>
    /// CancelStatusRequest, once the session is read: the request must be for the command's
    /// status, else StatusRequestNotFound.
    /// </summary>
    [Serializable]
    internal sealed class CancelStatusRequestContinuation<TSession, TEnvironment, TContext, TEvent, TState> : FSharpFunc<Session<TContext, TSession>, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>>
    {
        /// <summary>
        /// Public, mutable fields captured at construction and read only when Invoke receives the
        /// session.
        /// </summary>
        public CancelStatusRequestCommand<TContext> command;

        public CommandExecution.Builder builder;

        public CommandExecutionEnvironment<TEnvironment> environment;

        internal CancelStatusRequestContinuation(CancelStatusRequestCommand<TContext> command, CommandExecution.Builder builder, CommandExecutionEnvironment<TEnvironment> environment)
        {
            this.command = command;
            this.builder = builder;
            this.environment = environment;
        }

        public override MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>> Invoke(Session<TContext, TSession> session)
        {
            // A session with no requested status, or a request for another status, gets the
            // StatusRequestNotFound step; a match gives a step yielding Ok of unit.
            Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> check = isRequested(session, command.status)
                ? new Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new UnitEnvironmentState<TEnvironment, TState>(
                    new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultState2<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null)))))
                : new Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new UnitEnvironmentStep<TEnvironment, TState>(
                    new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultStep<TState>(FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.StatusRequestNotFound)))));
            // The time read is wrapped from CurrentTimeReader but not taken here; checkedEvents
            // binds it after the check step.
            var time = new Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
                new TimeResultReader<TEnvironment, TState>(new Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>(CurrentTimeReader<TEnvironment>.Instance)));
            // Copied to a local so the event lambda uses the status read now, not a later value of
            // the public command field.
            Status status = command.status;
            // Applying the environment turns the composed execution into the state step this
            // continuation returns; on success it is one StatusRequestCancelled event with the
            // status and the read time.
            return checkedEvents<TEnvironment, TContext, TEvent, TState>(check, time,
                now => Event<TContext, TEvent>.NewStatusRequestCancelled(new StatusRequestCancelledEvent(status, now))).CommandExecution.Reader.Invoke(environment);
        }
    }

    internal sealed partial class RefuseStatusRequestContext<TEnvironment, TContext, TEvent, TState>
    {
        internal RefuseStatusRequestContext(RefuseStatusRequestCommand<TContext, TEvent> command, CommandExecution.Builder builder, CommandExecutionEnvironment<TEnvironment> environment)
        {
            this.command = command;
            this.builder = builder;
            this.environment = environment;
        }

        /// <summary>
        /// The request was found for the command's status, so the refusal only needs the time.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>> Invoke(RequestedStatusInfo info)
        {
            // The info argument is not read; the refusal is built from the command and this time
            // step alone.
            var time = new Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
                new TimeResultReader<TEnvironment, TState>(new Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>(CurrentTimeReader<TEnvironment>.Instance)));
            // The same environment the lookup used is applied to the refusal, so lookup and time
            // read share one environment.
            return new RefuseStatusRequestExecution<TEnvironment, TContext, TEvent, TState>(command, time).Invoke(environment);
        }
    }

    /// <summary>
    /// Runs the requested status step and hands the request to the continuation, or passes the
    /// error on.
    /// </summary>
    [Serializable]
    internal sealed class BindStatusInfoState<TContext, TEvent, TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>, TState>>
    {
        /// <summary>
        /// Continuation for a found request, called only when infoState ends in Ok.
        /// </summary>
        public FSharpFunc<RequestedStatusInfo, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>> binder;

        /// <summary>
        /// The request lookup step, already given its environment by
        /// RefuseStatusRequestEventsReader.
        /// </summary>
        public MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> infoState;

        internal BindStatusInfoState(FSharpFunc<RequestedStatusInfo, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>> binder, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> infoState)
        {
            this.binder = binder;
            this.infoState = infoState;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>, TState> Invoke(TState s)
        {
            // The lookup runs first with the incoming state; the state it returns, next, is what
            // the rest receives, so any change the lookup makes to the state is kept.
            var (info, next) = infoState.State.Invoke(s);
            // On Error the binder is skipped and the same ExecutionError is re-wrapped for the
            // event-list result, since an Error of RequestedStatusInfo and an Error of an event
            // list are different types.
            MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>> rest = info.IsError
                ? new MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>(new ErrorEventsState<TContext, TEvent, TState>(
                    FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>.NewError(info.ErrorValue)))
                : binder.Invoke(info.ResultValue);
            // Example: a lookup ending in StatusRequestNotFound yields that error with next as the
            // final state; an Ok lookup yields whatever the binder's step produces from next.
            return rest.State.Invoke(next);
        }
    }

    /// <summary>
    /// RefuseStatusRequest: reads the request from the session, then refuses it.
    /// </summary>
    [Serializable]
    internal sealed class RefuseStatusRequestEventsReader<TEnvironment, TContext, TEvent, TState> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>>
    {
        public RefuseStatusRequestCommand<TContext, TEvent> command;

        public CommandExecution.Builder builder;

        /// <summary>
        /// Request lookup decided in execute from the state argument: SessionNotFound,
        /// StatusRequestNotFound, or Ok with the requested status.
        /// </summary>
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>> reader;

        internal RefuseStatusRequestEventsReader(RefuseStatusRequestCommand<TContext, TEvent> command, CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>> reader)
        {
            this.command = command;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// The lookup reader is applied to the environment here, but its state step runs only
        /// inside BindStatusInfoState when a state is supplied.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment) =>
            new MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>(new BindStatusInfoState<TContext, TEvent, TState>(
                new RefuseStatusRequestContext<TEnvironment, TContext, TEvent, TState>(command, builder, environment), reader.Reader.Invoke(environment)));
    }

    internal sealed partial class AcceptStatusProposalExecution<TReadModel, TDomainEvent, TState>
    {
        /// <summary>
        /// Runs the time step and accepts the command's status at that time; a time error is
        /// passed on with no event.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState> Invoke(TState s)
        {
            // The time step runs with the incoming state, and the state it returns goes out with
            // the result whether or not the time was read.
            var (now, next) = state.State.Invoke(s);
            // Success gives a one-element list, a StatusProposalAccepted event with the command's
            // status and the read time; a time error yields the error and no list.
            FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError> events = now.IsError
                ? FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>.NewError(now.ErrorValue)
                : FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>.NewOk(FSharpList<Event<TReadModel, TDomainEvent>>.Cons(
                    Event<TReadModel, TDomainEvent>.NewStatusProposalAccepted(new StatusProposalAcceptedEvent(command.statusValue, now.ResultValue)),
                    FSharpList<Event<TReadModel, TDomainEvent>>.Empty));
            return new ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState>(events, next);
        }
    }

    /// <summary>
    /// False when no status is requested; otherwise the requested entry's status is compared with
    /// Equals.
    /// </summary>
    private static bool isRequested<Episode, Proposer>(Session<Episode, Proposer> session, Status status) =>
        session.requestedStatus.IsSome && session.requestedStatus.Value.status.Equals(status);

    /// <summary>
    /// False when nothing is proposed; otherwise the proposed entry's status is compared with
    /// Equals.
    /// </summary>
    private static bool isProposed<Episode, Proposer>(Session<Episode, Proposer> session, Status status) =>
        session.proposedStatus.IsSome && session.proposedStatus.Value.status.Equals(status);

    /// <summary>
    /// The check, then the one event built from the environment's time; a failed check stops
    /// there.
    /// </summary>
    private static CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, FSharpList<Event<Episode, Approver>>> checkedEvents<TService, Episode, Approver, TState>(
        Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>> check,
        Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> time,
        Func<DateTimeOffset, Event<Episode, Approver>> newEvent) =>
        CommandExecution.bind(
            new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Unit>(check),
            _ => CommandExecution.map(
                new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, DateTimeOffset>(time),
                now => FSharpList<Event<Episode, Approver>>.Cons(newEvent(now), FSharpList<Event<Episode, Approver>>.Empty)));

    /// <summary>
    /// Builds a constant step from a condition already known: true gives Ok of unit, false the
    /// given error. Example: in ProposeStatus a session already proposing the command's status
    /// makes the condition false, so the step yields StatusAlreadyProposed.
    /// </summary>
    private static Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>> ensure<TService, TState>(bool condition, ExecutionError error) =>
        CommandExecution.ret<CommandExecutionEnvironment<TService>, TState, ExecutionError, Unit>(new MState<TState, FSharpResult<Unit, ExecutionError>>(
            new UnitResultState3<TState>(condition ? FSharpResult<Unit, ExecutionError>.NewOk(null) : FSharpResult<Unit, ExecutionError>.NewError(error)))).CommandExecution;

    /// <summary>
    /// The time comes from the environment through NowReader, so it is read when the reader is
    /// applied and run, not when now is called.
    /// </summary>
    private static Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> now<TService, TState>() =>
        new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
            new DateTimeReaderState<TService, TState>(new Reader<CommandExecutionEnvironment<TService>, DateTimeOffset>(NowReader<TService>.Instance)));

    /// <summary>
    /// The session of the command's episode, or SessionNotFound when there is none or it is
    /// another episode's.
    /// </summary>
    private static bool sessionOf<Episode, Proposer>(State<Episode, Proposer> state, Episode episode, out Session<Episode, Proposer> session)
    {
        // The out value is the state's session whenever one exists, even for another episode, so
        // callers must go by the returned bool; with no session it is default.
        session = state.item.IsSome ? state.item.Value : default;
        // Episode match uses FSharp.Core generic equality. Example: a session for episode A and a
        // command for episode B give false, with the out session still set to A's.
        return state.item.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(session.episode, episode);
    }

    /// <summary>
    /// Lifts the lookup into an execution: a match gives a constant success carrying the session,
    /// otherwise a failure with SessionNotFound, so the lookup can be bound ahead of the rule
    /// checks.
    /// </summary>
    private static CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Session<Episode, Proposer>> session<Episode, Proposer, TService, TState>(State<Episode, Proposer> state, Episode episode) =>
        sessionOf(state, episode, out var found)
            ? CommandExecution.ret<CommandExecutionEnvironment<TService>, TState, ExecutionError, Session<Episode, Proposer>>(MState.ret<TState, ExecutionError, Session<Episode, Proposer>>(found))
            : CommandExecution.fail<CommandExecutionEnvironment<TService>, TState, ExecutionError, Session<Episode, Proposer>>(ExecutionError.SessionNotFound);

    /// <summary>
    /// Turns a command into a deferred execution that yields its events. Every rule is checked
    /// against the `state` argument while the execution is built; the time of the events is the
    /// environment's Now.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, FSharpList<Event<Episode, Approver>>> execute<Episode, Proposer, Approver, TService, TState>(
        State<Episode, Proposer> state,
        Command<Episode, Approver> command)
    {
        // The shared builder; its Bind chains checks in the RequestStatus and AcceptStatusProposal
        // branches, and it is handed to the readers of the cancel, refuse and proposal branches.
        var builder = CommandExecutionBuilder.commandExecution;
        // Set only by the branches that break; the other branches return their execution directly.
        Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>> reader;
        switch (command.Tag)
        {
            case Command<Episode, Approver>.Tags.Ensure:
            {
                // The Ensure payload; its yt field is the episode compared with the existing
                // session.
                var ensureCommand = ((Command<Episode, Approver>.Ensure)command).item;
                // Ensure branches first on whether any session exists, whatever its episode, and
                // only then compares episodes.
                if (state.item.IsSome)
                {
                    // A session is already there: the same episode passes with no events, another
                    // one is busy.
                    bool same = sessionOf(state, ensureCommand.yt, out _);
                    // The outcome is decided now; the two readers differ only in which constant
                    // step they wrap.
                    var result = same ? FSharpResult<Unit, ExecutionError>.NewOk(null) : FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.SessionBusy);
                    var check = same
                        ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new EnsureOkReader<TService, TState>(new MState<TState, FSharpResult<Unit, ExecutionError>>(new EnsureOkState<TState>(result))))
                        : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new EnsureErrorReader<TService, TState>(new MState<TState, FSharpResult<Unit, ExecutionError>>(new EnsureErrorState<TState>(result))));
                    // EnsureResultReader turns the unit check into the command's event-list
                    // result.
                    reader = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(
                        new EnsureResultReader<TService, Episode, Approver, TState>(check));
                }
                else
                {
                    // No session yet: the time source is wrapped but not read, and
                    // EnsureEventsReader gets the command with this time step.
                    var time = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(
                        new EnsureTimeReader<TService, TState>(new Reader<CommandExecutionEnvironment<TService>, DateTimeOffset>(CurrentTimeSource<TService>.Instance)));
                    reader = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(
                        new EnsureEventsReader<TService, Episode, Approver, TState>(ensureCommand, time));
                }
                break;
            }
            case Command<Episode, Approver>.Tags.RequestStatus:
            {
                var request = ((Command<Episode, Approver>.RequestStatus)command).item;
                // The lookup is resolved now against the state argument; the readers below only
                // replay its outcome as a constant step.
                var lookup = sessionOf(state, request.episode, out var found)
                    ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>>(new RequestStatusOkReader<Proposer, TService, Episode, TState>(
                        new MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>(new RequestStatusOkState<Proposer, Episode, TState>(FSharpResult<Session<Episode, Proposer>, ExecutionError>.NewOk(found)))))
                    : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>>(new RequestStatusErrorReader<Proposer, TService, Episode, TState>(
                        new MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>(new RequestStatusErrorState<Proposer, Episode, TState>(FSharpResult<Session<Episode, Proposer>, ExecutionError>.NewError(ExecutionError.SessionNotFound)))));
                // The rule checks read the session bind passes in, which is the one found above.
                return CommandExecution.bind(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Session<Episode, Proposer>>(lookup), session =>
                {
                    // The status the operator already has, or has already asked for, is refused.
                    bool assigned = session.status.IsSome && session.status.Value.Equals(request.acceptedStatus);
                    // Passes when no status is assigned or a different one is; only an equal
                    // assigned status gives StatusAlreadyAssigned.
                    var notAssigned = !assigned
                        ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitState<TService, TState>(
                            new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultState<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null)))))
                        : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitHolder<TService, TState>(
                            new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultHolder<TState>(FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.StatusAlreadyAssigned)))));
                    // Fails when the same status is already requested; a pending request for
                    // another status does not block this one.
                    var notRequested = !isRequested(session, request.acceptedStatus)
                        ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitPair<TService, TState>(
                            new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultPair<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null)))))
                        : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitFunc<TService, TState>(
                            new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultFunc<TState>(FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.StatusAlreadyRequested)))));
                    // Asking for the status that is proposed to the operator accepts the proposal.
                    var events = isProposed(session, request.acceptedStatus)
                        ? new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, FSharpList<Event<Episode, Approver>>>(
                            new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(new RequestStatusSequence<TService, Episode, Approver, TState>(request,
                                new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>(new TimestampReaderState<TService, TState>(
                                    new Reader<CommandExecutionEnvironment<TService>, DateTimeOffset>(NowProvider<TService>.Instance))))))
                        : CommandExecution.map(
                            CommandExecution.Query<CommandExecutionEnvironment<TService>, TState, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<TService>, DateTimeOffset>(EnvironmentClock<TService>.Instance)),
                            now => FSharpList<Event<Episode, Approver>>.Cons(Event<Episode, Approver>.NewStatusRequested(new StatusRequestedEvent(request.acceptedStatus, now)), FSharpList<Event<Episode, Approver>>.Empty));
                    // notAssigned is bound first, then notRequested, then events, so a status both
                    // assigned and requested reports StatusAlreadyAssigned. When the status is not
                    // proposed, events is a single StatusRequested with the request's status and
                    // the environment clock's time; when proposed, RequestStatusSequence builds
                    // the events from the request and its own time step.
                    return builder.Bind(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Unit>(notAssigned), FuncConvert.FromFunc((Unit _) =>
                        builder.Bind(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Unit>(notRequested), FuncConvert.FromFunc((Unit __) => events))));
                });
            }
            case Command<Episode, Approver>.Tags.CancelStatusRequest:
            {
                // The CancelStatusRequest payload; its episode selects the session.
                var cancel = ((Command<Episode, Approver>.CancelStatusRequest)command).item;
                // Same eager lookup as RequestStatus; CancelStatusRequestEventsReader receives the
                // command, the builder and this decided lookup.
                var lookup = sessionOf(state, cancel.episode, out var found)
                    ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>>(new RefuseStatusRequestOkReader<Proposer, TService, Episode, TState>(
                        new MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>(new RefuseStatusRequestOkState<Proposer, Episode, TState>(FSharpResult<Session<Episode, Proposer>, ExecutionError>.NewOk(found)))))
                    : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>>(new RefuseStatusRequestErrorReader<Proposer, TService, Episode, TState>(
                        new MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>(new RefuseStatusRequestErrorState<Proposer, Episode, TState>(FSharpResult<Session<Episode, Proposer>, ExecutionError>.NewError(ExecutionError.SessionNotFound)))));
                reader = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(
                    new CancelStatusRequestEventsReader<Proposer, TService, Episode, Approver, TState>(cancel, builder, lookup));
                break;
            }
            case Command<Episode, Approver>.Tags.RefuseStatusRequest:
            {
                // The refusal payload; yz is the status whose request must match.
                var refuse = ((Command<Episode, Approver>.RefuseStatusRequest)command).item;
                // Only a request for the command's status can be refused.
                Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>> info;
                // Three outcomes fixed here: no session for the episode gives SessionNotFound, a
                // request matching refuse.yz gives that request, any other session gives
                // StatusRequestNotFound.
                if (!sessionOf(state, refuse.episode, out var found))
                {
                    info = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>>(new StatusInfoEnvironmentHolder<TService, TState>(
                        new MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>(new StatusInfoResultHolder<TState>(FSharpResult<RequestedStatusInfo, ExecutionError>.NewError(ExecutionError.SessionNotFound)))));
                }
                else if (isRequested(found, refuse.yz))
                {
                    // requestedStatus.Value is read only after isRequested has seen Some with a
                    // matching status.
                    info = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>>(new StatusInfoEnvironmentState<TService, TState>(
                        new MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>(new StatusInfoResultState<TState>(FSharpResult<RequestedStatusInfo, ExecutionError>.NewOk(found.requestedStatus.Value)))));
                }
                else
                {
                    info = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>>(new StatusInfoEnvironmentStep<TService, TState>(
                        new MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>(new StatusInfoResultStep<TState>(FSharpResult<RequestedStatusInfo, ExecutionError>.NewError(ExecutionError.StatusRequestNotFound)))));
                }
                // RefuseStatusRequestEventsReader chains this outcome into
                // RefuseStatusRequestContext through BindStatusInfoState, so an error here becomes
                // the command's result with no event.
                reader = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(
                    new RefuseStatusRequestEventsReader<TService, Episode, Approver, TState>(refuse, builder, info));
                break;
            }
            case Command<Episode, Approver>.Tags.ProposeStatus:
            {
                // Order is the session lookup, the assigned check, then the proposed check and
                // time inside checkedEvents; a status both assigned and proposed reports
                // StatusAlreadyAssigned. The event carries the command's status, its proposer and
                // the time from now.
                var propose = ((Command<Episode, Approver>.ProposeStatus)command).item;
                // The operator's own status, or one already proposed, is not proposed again.
                return CommandExecution.bind(session<Episode, Proposer, TService, TState>(state, propose.episode), found =>
                    builder.Bind(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Unit>(
                            ensure<TService, TState>(!(found.status.IsSome && found.status.Value.Equals(propose.status)), ExecutionError.StatusAlreadyAssigned)),
                        FuncConvert.FromFunc((Unit _) => checkedEvents<TService, Episode, Approver, TState>(
                            ensure<TService, TState>(!isProposed(found, propose.status), ExecutionError.StatusAlreadyProposed),
                            now<TService, TState>(),
                            time => Event<Episode, Approver>.NewStatusProposed(new StatusProposedEvent<Approver>(propose.status, propose.proposer, time))))));
            }
            case Command<Episode, Approver>.Tags.CancelStatusProposal:
            {
                // The CancelStatusProposal payload; its episode selects the session.
                var cancel = ((Command<Episode, Approver>.CancelStatusProposal)command).item;
                // Unlike the other cancel branch, this hands the reader the session execution
                // itself rather than a lookup wrapped in constant readers.
                reader = new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(
                    new CancelStatusProposalEventsReader<Proposer, TService, Episode, Approver, TState>(cancel, builder, session<Episode, Proposer, TService, TState>(state, cancel.episode).CommandExecution));
                break;
            }
            case Command<Episode, Approver>.Tags.AcceptStatusProposal:
            {
                var accept = ((Command<Episode, Approver>.AcceptStatusProposal)command).item;
                // Same eager lookup as the other branches; a miss becomes a SessionNotFound step.
                var lookup = sessionOf(state, accept.episodeValue, out var found)
                    ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>>(new AcceptStatusProposalOkReader<Proposer, TService, Episode, TState>(
                        new MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>(new AcceptStatusProposalOkState<Proposer, Episode, TState>(FSharpResult<Session<Episode, Proposer>, ExecutionError>.NewOk(found)))))
                    : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>>(new AcceptStatusProposalErrorReader<Proposer, TService, Episode, TState>(
                        new MState<TState, FSharpResult<Session<Episode, Proposer>, ExecutionError>>(new AcceptStatusProposalErrorState<Proposer, Episode, TState>(FSharpResult<Session<Episode, Proposer>, ExecutionError>.NewError(ExecutionError.SessionNotFound)))));
                // StatusProposalNotFound covers both a session with no proposal and a proposal of
                // another status.
                return CommandExecution.bind(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Session<Episode, Proposer>>(lookup), session =>
                {
                    // Only the status that is proposed can be accepted.
                    var proposed = isProposed(session, accept.statusValue)
                        ? new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new FixedUnitState<TService, TState>(
                            new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultState3<TState>(FSharpResult<Unit, ExecutionError>.NewOk(null)))))
                        : new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<Unit, ExecutionError>>>(new FixedUnitStateCopy<TService, TState>(
                            new MState<TState, FSharpResult<Unit, ExecutionError>>(new UnitResultStateRepeat<TState>(FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.StatusProposalNotFound)))));
                    // The time reader is built once here and applied inside the lambda below to
                    // whichever environment the execution is run with.
                    var time = now<TService, TState>();
                    // After the check passes, AcceptStatusProposalExecution runs this time step
                    // with the state and builds the accepted event; the environment reaches the
                    // time reader only when the outer reader is invoked.
                    return builder.Bind(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, Unit>(proposed), FuncConvert.FromFunc((Unit _) =>
                        new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, FSharpList<Event<Episode, Approver>>>(
                            new Reader<CommandExecutionEnvironment<TService>, MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>>(FuncConvert.FromFunc((CommandExecutionEnvironment<TService> environment) =>
                                new MState<TState, FSharpResult<FSharpList<Event<Episode, Approver>>, ExecutionError>>(new AcceptStatusProposalExecution<Episode, Approver, TState>(accept, time.Reader.Invoke(environment))))))));
                });
            }
            // Any tag not matched above is treated as End and cast to it.
            default:
            {
                var end = ((Command<Episode, Approver>.End)command).item;
                // End needs a session for keyValue but makes no other check; the found session is
                // ignored and a single Ended event takes its time from now.
                return CommandExecution.bind(session<Episode, Proposer, TService, TState>(state, end.keyValue), _ =>
                    CommandExecution.map(new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, DateTimeOffset>(now<TService, TState>()),
                        time => FSharpList<Event<Episode, Approver>>.Cons(Event<Episode, Approver>.NewEnded(new EndedEvent(time)), FSharpList<Event<Episode, Approver>>.Empty)));
            }
        }
        // Reached only by the branches that set reader and break; it wraps that reader as the
        // command's execution.
        return new CommandExecution<CommandExecutionEnvironment<TService>, TState, ExecutionError, FSharpList<Event<Episode, Approver>>>(reader);
    }
}
