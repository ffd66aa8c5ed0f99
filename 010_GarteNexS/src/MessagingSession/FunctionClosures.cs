/*
 * Builds the environment-to-state steps that decide which events a conversation command produces.
 * Each step is an FSharpFunc that takes the environment and returns an MState, whose state
 * function yields a result and the next state. ResultStep and StepReader wrap answers fixed in
 * advance, while Clock and TimeStepReader read the environment's Now. GuardedEventsFunc runs a
 * guard step and then a time step, and builds opening or closing events from them.
 * OpenSessionEventFunc binds the open session through CommandExecution, checks operator membership
 * with isAssigned, and produces one operator event.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.S.MessagingSession;
using Env = GarteNex.Platform.Domain.CommandExecutionEnvironment<Microsoft.FSharp.Core.Unit>;
using ExecState = GarteNex.Platform.Domain.CommandExecutionState;
using ExecutionError = GarteNex.S.MessagingSession.Command.ExecutionError;

namespace MessagingSessionFunctions;

/// <summary>
/// The steps that TCommandExecutionStateEvent.Execute builds a conversation's commands from: fixed
/// results decided from the state, the environment's time, and the steps that turn them into
/// events.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class FunctionClosures
{
    /// <summary>
    /// A state step with a fixed result; the state passes through unchanged.
    /// </summary>
    [Serializable]
    internal abstract class ResultStep<T> : FSharpFunc<ExecState, ValueTuple<FSharpResult<T, ExecutionError>, ExecState>>
    {
        /// <summary>
        /// Invoke returns this value as is, paired with whatever state came in.
        /// </summary>
        public FSharpResult<T, ExecutionError> Result;

        private protected ResultStep(FSharpResult<T, ExecutionError> result)
        {
            Result = result;
        }

        /// <summary>
        /// Invoked with state s, this gives (Result, s). In a sequence, a ResultStep therefore
        /// never changes the state the next step sees.
        /// </summary>
        public override ValueTuple<FSharpResult<T, ExecutionError>, ExecState> Invoke(ExecState s) =>
            new ValueTuple<FSharpResult<T, ExecutionError>, ExecState>(Result, s);
    }

    /// <summary>
    /// This step ignores the environment and hands back the MState it holds. A guard outcome built
    /// beforehand can therefore sit where an environment reader is expected.
    /// </summary>
    [Serializable]
    internal abstract class StepReader<T> : FSharpFunc<Env, MState<ExecState, FSharpResult<T, ExecutionError>>>
    {
        public MState<ExecState, FSharpResult<T, ExecutionError>> State;

        private protected StepReader(MState<ExecState, FSharpResult<T, ExecutionError>> state)
        {
            State = state;
        }

        public override MState<ExecState, FSharpResult<T, ExecutionError>> Invoke(Env _) => State;
    }

    /// <summary>
    /// The environment's Now, so whoever builds the environment decides the time of the events.
    /// </summary>
    [Serializable]
    internal abstract class Clock : FSharpFunc<Env, DateTimeOffset>
    {
        /// <summary>
        /// Returns Now exactly as it is stored in the environment, with no change to its offset.
        /// The value is read again on each call.
        /// </summary>
        public override DateTimeOffset Invoke(Env environment) => environment.Now;
    }

    /// <summary>
    /// Lifts a time reader into a state step that always succeeds. The time is read when the
    /// environment is applied.
    /// </summary>
    [Serializable]
    internal abstract class TimeStepReader : FSharpFunc<Env, MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        /// <summary>
        /// The reader whose value becomes the Ok result. It is applied to the same environment this
        /// step receives.
        /// </summary>
        public Reader<Env, DateTimeOffset> Time;

        private protected TimeStepReader(Reader<Env, DateTimeOffset> time)
        {
            Time = time;
        }

        /// <summary>
        /// This step never yields an Error. The state step it wraps is a TimeResult, which leaves
        /// the state untouched, so using it as a GuardedEventsFunc's Now makes the guard alone
        /// decide failure.
        /// </summary>
        public override MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(Env environment) =>
            new MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>(new TimeResult(FSharpResult<DateTimeOffset, ExecutionError>.NewOk(Time.Reader.Invoke(environment))));
    }

    /// <summary>
    /// Each sealed class in this block only forwards its constructor argument to its base, so it
    /// behaves exactly like that base. Whether a step succeeds or fails comes from the result or
    /// MState passed in, not from the class name.
    /// </summary>
    internal sealed class TimeResult : ResultStep<DateTimeOffset> { internal TimeResult(FSharpResult<DateTimeOffset, ExecutionError> result) : base(result) { } }

    internal sealed class ReturnAlreadyOpenFunc : ResultStep<Unit> { internal ReturnAlreadyOpenFunc(FSharpResult<Unit, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnAlreadyOpenStateFunc : StepReader<Unit> { internal ReturnAlreadyOpenStateFunc(MState<ExecState, FSharpResult<Unit, ExecutionError>> state) : base(state) { } }
    internal sealed class ReturnOkUnitFunc : ResultStep<Unit> { internal ReturnOkUnitFunc(FSharpResult<Unit, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnUnitStateFunc : StepReader<Unit> { internal ReturnUnitStateFunc(MState<ExecState, FSharpResult<Unit, ExecutionError>> state) : base(state) { } }
    /// <summary>
    /// TimeSource, CurrentTimeSource and TimeSourceUtc all inherit Clock unchanged. Each of their
    /// single instances returns environment.Now exactly as stored.
    /// </summary>
    internal sealed class TimeSource : Clock { internal static readonly TimeSource Instance = new TimeSource(); }
    internal sealed class ReturnTimeStateFunc : TimeStepReader { internal ReturnTimeStateFunc(Reader<Env, DateTimeOffset> time) : base(time) { } }

    internal sealed class ReturnAlreadyOpenClosedFunc : ResultStep<Unit> { internal ReturnAlreadyOpenClosedFunc(FSharpResult<Unit, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnAlreadyOpenClosedStateFunc : StepReader<Unit> { internal ReturnAlreadyOpenClosedStateFunc(MState<ExecState, FSharpResult<Unit, ExecutionError>> state) : base(state) { } }
    internal sealed class ReturnOkUnitClosedFunc : ResultStep<Unit> { internal ReturnOkUnitClosedFunc(FSharpResult<Unit, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnUnitClosedStateFunc : StepReader<Unit> { internal ReturnUnitClosedStateFunc(MState<ExecState, FSharpResult<Unit, ExecutionError>> state) : base(state) { } }
    internal sealed class CurrentTimeSource : Clock { internal static readonly CurrentTimeSource Instance = new CurrentTimeSource(); }
    internal sealed class ReturnCurrentTimeStateFunc : TimeStepReader { internal ReturnCurrentTimeStateFunc(Reader<Env, DateTimeOffset> time) : base(time) { } }

    /// <summary>
    /// The same pattern for steps whose value is an OpenSession. The ResultStep forms hold an
    /// OpenSession result or an error, and the StepReader forms return a prebuilt MState of that
    /// type.
    /// </summary>
    internal sealed class ReturnOpenSessionFunc<D, O> : ResultStep<OpenSession<D, O>> { internal ReturnOpenSessionFunc(FSharpResult<OpenSession<D, O>, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnOpenSessionReaderFunc<D, O> : StepReader<OpenSession<D, O>> { internal ReturnOpenSessionReaderFunc(MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>> state) : base(state) { } }
    internal sealed class ReturnClosedSessionFunc<D, O> : ResultStep<OpenSession<D, O>> { internal ReturnClosedSessionFunc(FSharpResult<OpenSession<D, O>, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnClosedSessionStateFunc<D, O> : StepReader<OpenSession<D, O>> { internal ReturnClosedSessionStateFunc(MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>> state) : base(state) { } }

    internal sealed class PairResultWithState<D, O> : ResultStep<OpenSession<D, O>> { internal PairResultWithState(FSharpResult<OpenSession<D, O>, ExecutionError> result) : base(result) { } }
    internal sealed class OpenSessionStateSource<D, O> : StepReader<OpenSession<D, O>> { internal OpenSessionStateSource(MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>> state) : base(state) { } }
    internal sealed class ReturnClosedErrorSessionFunc<D, O> : ResultStep<OpenSession<D, O>> { internal ReturnClosedErrorSessionFunc(FSharpResult<OpenSession<D, O>, ExecutionError> result) : base(result) { } }
    internal sealed class OpenSessionStateProvider<D, O> : StepReader<OpenSession<D, O>> { internal OpenSessionStateProvider(MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>> state) : base(state) { } }

    internal sealed class ReturnOpenUnitFunc : ResultStep<Unit> { internal ReturnOpenUnitFunc(FSharpResult<Unit, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnOpenUnitReaderFunc : StepReader<Unit> { internal ReturnOpenUnitReaderFunc(MState<ExecState, FSharpResult<Unit, ExecutionError>> state) : base(state) { } }
    internal sealed class ReturnClosedUnitFunc : ResultStep<Unit> { internal ReturnClosedUnitFunc(FSharpResult<Unit, ExecutionError> result) : base(result) { } }
    internal sealed class ReturnClosedUnitReaderFunc : StepReader<Unit> { internal ReturnClosedUnitReaderFunc(MState<ExecState, FSharpResult<Unit, ExecutionError>> state) : base(state) { } }
    internal sealed class TimeSourceUtc : Clock { internal static readonly TimeSourceUtc Instance = new TimeSourceUtc(); }
    internal sealed class ReturnTimeReaderFunc : TimeStepReader { internal ReturnTimeReaderFunc(Reader<Env, DateTimeOffset> time) : base(time) { } }

    /// <summary>
    /// Runs the state guard and then the time step, and builds the events from the time. Both run;
    /// a guard error wins over a time error, and the state after both is kept.
    /// </summary>
    [Serializable]
    internal abstract class GuardedEventsFunc<D, O> : FSharpFunc<Env, MState<ExecState, FSharpResult<FSharpList<Event<D, O>>, ExecutionError>>>
    {
        /// <summary>
        /// Runs first. Its Unit result only decides pass or fail, and the state it leaves is handed
        /// to Now.
        /// </summary>
        public Reader<Env, MState<ExecState, FSharpResult<Unit, ExecutionError>>> Guard;

        public Reader<Env, MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>> Now;

        private protected GuardedEventsFunc(Reader<Env, MState<ExecState, FSharpResult<Unit, ExecutionError>>> guard, Reader<Env, MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
        {
            Guard = guard;
            Now = now;
        }

        /// <summary>
        /// Called only when both results are Ok, with the time step's value. Every event built for
        /// one command therefore carries the same instant.
        /// </summary>
        private protected abstract FSharpList<Event<D, O>> Events(DateTimeOffset now);

        public override MState<ExecState, FSharpResult<FSharpList<Event<D, O>>, ExecutionError>> Invoke(Env environment)
        {
            // Both readers are applied here, before any state exists. A TimeStepReader therefore
            // reads the time at this point, not when the returned state function later runs.
            MState<ExecState, FSharpResult<Unit, ExecutionError>> guard = Guard.Reader.Invoke(environment);
            MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>> now = Now.Reader.Invoke(environment);
            return new MState<ExecState, FSharpResult<FSharpList<Event<D, O>>, ExecutionError>>(FuncConvert.FromFunc((ExecState s) =>
            {
                var (guardResult, afterGuard) = guard.State.Invoke(s);
                // The time step starts from the state the guard left, and it runs even when the
                // guard failed.
                var (timeResult, afterTime) = now.State.Invoke(afterGuard);
                // For example, a guard of Error(Closed) with a time of Ok(t) gives Error(Closed).
                // A guard of Ok with a time of Ok(t) gives Ok(Events(t)). A guard of Ok with a
                // time error passes that time error on.
                FSharpResult<FSharpList<Event<D, O>>, ExecutionError> result =
                    guardResult.IsError ? FSharpResult<FSharpList<Event<D, O>>, ExecutionError>.NewError(guardResult.ErrorValue)
                    : timeResult.IsError ? FSharpResult<FSharpList<Event<D, O>>, ExecutionError>.NewError(timeResult.ErrorValue)
                    : FSharpResult<FSharpList<Event<D, O>>, ExecutionError>.NewOk(Events(timeResult.ResultValue));
                return new ValueTuple<FSharpResult<FSharpList<Event<D, O>>, ExecutionError>, ExecState>(result, afterTime);
            }));
        }
    }

    /// <summary>
    /// Opens the conversation in the command's direction and assigns its operator, both at once.
    /// </summary>
    [Serializable]
    internal sealed class OpenAndAssignFunc<D, O> : GuardedEventsFunc<D, O>
    {
        public OpenAndAssignCommand<O> message;

        internal OpenAndAssignFunc(OpenAndAssignCommand<O> message, Reader<Env, MState<ExecState, FSharpResult<Unit, ExecutionError>>> guard, Reader<Env, MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
            : base(guard, now)
        {
            this.message = message;
        }

        /// <summary>
        /// Yields BecameOpen and then OperatorAssigned, both stamped with the same now. Anything
        /// applying them in list order sees the conversation open before the operator joins it.
        /// </summary>
        private protected override FSharpList<Event<D, O>> Events(DateTimeOffset now) =>
            FSharpList<Event<D, O>>.Cons(Event<D, O>.NewBecameOpen(new BecameOpenEvent(message.direction, now)),
                FSharpList<Event<D, O>>.Cons(Event<D, O>.NewOperatorAssigned(new OperatorAssignedEvent<O>(message.@operator, now)), FSharpList<Event<D, O>>.Empty));
    }

    /// <summary>
    /// Opens the conversation in the command's direction, with no operator yet.
    /// </summary>
    [Serializable]
    internal sealed class CombineResultsFunc<D, O> : GuardedEventsFunc<D, O>
    {
        public OpenCommand message;

        internal CombineResultsFunc(OpenCommand message, Reader<Env, MState<ExecState, FSharpResult<Unit, ExecutionError>>> guard, Reader<Env, MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
            : base(guard, now)
        {
            this.message = message;
        }

        /// <summary>
        /// A one-element list: BecameOpen, holding the command's direction and the time.
        /// </summary>
        private protected override FSharpList<Event<D, O>> Events(DateTimeOffset now) =>
            FSharpList<Event<D, O>>.Cons(Event<D, O>.NewBecameOpen(new BecameOpenEvent(message.direction, now)), FSharpList<Event<D, O>>.Empty);
    }

    /// <summary>
    /// Closes the open conversation.
    /// </summary>
    [Serializable]
    internal sealed class ListCombineFunc<D, O> : GuardedEventsFunc<D, O>
    {
        /// <summary>
        /// Takes no command data. The guard decides whether closing is allowed, and the event holds
        /// only the time.
        /// </summary>
        internal ListCombineFunc(Reader<Env, MState<ExecState, FSharpResult<Unit, ExecutionError>>> guard, Reader<Env, MState<ExecState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
            : base(guard, now)
        {
        }

        private protected override FSharpList<Event<D, O>> Events(DateTimeOffset now) =>
            FSharpList<Event<D, O>>.Cons(Event<D, O>.NewClosed(new ClosedEvent(now)), FSharpList<Event<D, O>>.Empty);
    }

    /// <summary>
    /// Whether the operator is on the open session.
    /// </summary>
    internal static bool isAssigned<D, O>(OpenSession<D, O> session, O @operator) =>
        session.operatorsStatus is SessionOperatorsStatus<D, O>.Assigned assigned && assigned.item.operators.Contains(@operator);

    /// <summary>
    /// Binds the open session read from the state to a check on it and the one event stamped with
    /// the environment's time; a closed conversation's error is passed on.
    /// </summary>
    [Serializable]
    internal abstract class OpenSessionEventFunc<D, O> : FSharpFunc<Env, MState<ExecState, FSharpResult<FSharpList<Event<D, O>>, ExecutionError>>>
    {
        /// <summary>
        /// Supplies Bind, which chains the session step to the check-and-event function built in
        /// Invoke.
        /// </summary>
        public CommandExecution.Builder Builder;

        /// <summary>
        /// The step that yields the open session from the state, or an ExecutionError. Its Ok value
        /// is what Check receives.
        /// </summary>
        public Reader<Env, MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>>> Session;

        private protected OpenSessionEventFunc(CommandExecution.Builder builder, Reader<Env, MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>>> session)
        {
            Builder = builder;
            Session = session;
        }

        /// <summary>
        /// Decides from the session alone. An Error here becomes a failed execution carrying that
        /// same error, and no event is built.
        /// </summary>
        private protected abstract FSharpResult<Unit, ExecutionError> Check(OpenSession<D, O> session);

        private protected abstract Event<D, O> Event(DateTimeOffset now);

        public override MState<ExecState, FSharpResult<FSharpList<Event<D, O>>, ExecutionError>> Invoke(Env environment)
        {
            // Reads the time through TimeSource.Instance, which returns the environment's Now. The
            // time is wrapped as a CommandExecution so that it can be mapped inside the bind.
            var now = CommandExecution.Query<Env, ExecState, ExecutionError, DateTimeOffset>(new Reader<Env, DateTimeOffset>(TimeSource.Instance));
            var execution = Builder.Bind(new CommandExecution<Env, ExecState, ExecutionError, OpenSession<D, O>>(Session), FuncConvert.FromFunc((OpenSession<D, O> session) =>
            {
                FSharpResult<Unit, ExecutionError> check = Check(session);
                // For example, assigning an operator who is already on the session gives
                // Error(OperatorAlreadyAssigned) and an empty outcome. Otherwise the result is a
                // single event stamped with the environment's time.
                return check.IsError
                    ? CommandExecution.fail<Env, ExecState, ExecutionError, FSharpList<Event<D, O>>>(check.ErrorValue)
                    : CommandExecution.map(now, time => FSharpList<Event<D, O>>.Cons(Event(time), FSharpList<Event<D, O>>.Empty));
            }));
            // The bound execution is itself a reader. Applying the same environment yields the
            // MState that is returned.
            return execution.CommandExecution.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// Assigns the command's operator to the open session; one who is on it already is refused.
    /// </summary>
    [Serializable]
    internal sealed class AssignOperatorFunc<D, O> : OpenSessionEventFunc<D, O>
    {
        public AssignOperatorCommand<O> message;

        internal AssignOperatorFunc(AssignOperatorCommand<O> message, CommandExecution.Builder builder, Reader<Env, MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>>> session)
            : base(builder, session)
        {
            this.message = message;
        }

        /// <summary>
        /// isAssigned is false when the session's operator status is anything other than the
        /// Assigned case. On such a session an assign succeeds and a revoke is refused.
        /// </summary>
        private protected override FSharpResult<Unit, ExecutionError> Check(OpenSession<D, O> session) =>
            isAssigned(session, message.@operator)
                ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.OperatorAlreadyAssigned)
                : FSharpResult<Unit, ExecutionError>.NewOk(null);

        /// <summary>
        /// The event holds the command's operator and the time read in Invoke.
        /// </summary>
        private protected override Event<D, O> Event(DateTimeOffset now) =>
            Event<D, O>.NewOperatorAssigned(new OperatorAssignedEvent<O>(message.@operator, now));
    }

    /// <summary>
    /// Takes the command's operator off the open session; one who is not on it is refused.
    /// </summary>
    [Serializable]
    internal sealed class RevokeOperatorFunc<D, O> : OpenSessionEventFunc<D, O>
    {
        public RevokeOperatorCommand<D, O> message;

        internal RevokeOperatorFunc(RevokeOperatorCommand<D, O> message, CommandExecution.Builder builder, Reader<Env, MState<ExecState, FSharpResult<OpenSession<D, O>, ExecutionError>>> session)
            : base(builder, session)
        {
            this.message = message;
        }

        /// <summary>
        /// The mirror of AssignOperatorFunc.Check. It is Ok only when the status is Assigned and
        /// that case's operators collection contains the command's operator.
        /// </summary>
        private protected override FSharpResult<Unit, ExecutionError> Check(OpenSession<D, O> session) =>
            isAssigned(session, message.@operator)
                ? FSharpResult<Unit, ExecutionError>.NewOk(null)
                : FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.OperatorNotAssigned);

        /// <summary>
        /// Unlike the assign event, this event also carries the command's specifiedDirection,
        /// alongside the operator and the time.
        /// </summary>
        private protected override Event<D, O> Event(DateTimeOffset now) =>
            Event<D, O>.NewOperatorRevoked(new OperatorRevokedEvent<D, O>(message.@operator, message.specifiedDirection, now));
    }
}
