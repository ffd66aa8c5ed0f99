/*
 * Builds the reader and state steps for status-proposal commands in an operator session. Each
 * class is an FSharpFunc: some take a CommandExecutionEnvironment and give back an MState, and
 * others are the state function inside an MState, taking a TState and returning a result together
 * with the next state. BindSessionState runs a session step first and passes its outgoing state to
 * a continuation that produces the event list; an ExecutionError from the session step goes
 * straight to the output. The constant classes let an already computed result sit in the same
 * pipeline: their readers ignore the environment, and their state functions return the stored
 * result with the state unchanged. NowReader and DateTimeReaderState bring the environment's
 * current time in as an Ok result.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using Operators = Microsoft.FSharp.Core.Operators;

namespace GarteNex.S.OperatorSession;

/// <summary>
/// Module functions for Command operations.
/// </summary>
public static partial class Command
{
    /// <summary>
    /// Runs the session state and hands the session to the continuation, or passes the error on.
    /// </summary>
    [Serializable]
    internal sealed class BindSessionState<TSession, TReadModel, TDomainEvent, TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState>>
    {
        /// <summary>
        /// Continuation that turns a successfully loaded session into the step producing events; it
        /// is called only when the session step succeeds.
        /// </summary>
        public FSharpFunc<Session<TReadModel, TSession>, MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>> binder;

        /// <summary>
        /// Session step run first on every Invoke; its result picks the branch and its outgoing
        /// state seeds the next step.
        /// </summary>
        public MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> state11;

        internal BindSessionState(FSharpFunc<Session<TReadModel, TSession>, MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>> binder, MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> state11)
        {
            this.binder = binder;
            this.state11 = state11;
        }

        /// <summary>
        /// Runs the session step and then the chosen follow-up as one state transition. For
        /// example, if state11 turns S0 into (Ok session, S1), binder(session) is run starting from
        /// S1, and its result and final state are returned.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState> Invoke(TState s)
        {
            // The incoming state is used only here; everything after this line works on the state
            // this step returns.
            ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState> step = state11.State.Invoke(s);
            TState nextState = step.Item2;
            FSharpResult<Session<TReadModel, TSession>, ExecutionError> sessionResult = step.Item1;
            MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>> next;
            // On error the binder is skipped, so no event-producing work happens for a failed
            // session step.
            if (sessionResult.IsError)
            {
                ExecutionError error = sessionResult.ErrorValue;
                FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError> errorResult = FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>.NewError(error);
                // The error is rewrapped because the payload type changes from Session to an event
                // list; the ExecutionError value is kept as is.
                next = new MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>(new ErrorEventsState<TReadModel, TDomainEvent, TState>(errorResult));
            }
            else
            {
                // The binder builds the follow-up step from the session value, so it can depend on
                // what the session step produced.
                next = binder.Invoke(sessionResult.ResultValue);
            }

            // Both branches start from nextState rather than s, so state changes made by the
            // session step carry through to the returned tuple.
            return next.State.Invoke(nextState);
        }
    }

    /// <summary>
    /// CancelStatusProposal command.
    /// </summary>
    [Serializable]
    internal sealed class CancelStatusProposalEventsReader<TSession, TError, TReadModel, TDomainEvent, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>>
    {
        /// <summary>
        /// Command passed on to the continuation built on each Invoke.
        /// </summary>
        public CancelStatusProposalCommand<TReadModel> command;

        public CommandExecution.Builder builder;

        /// <summary>
        /// Produces the session step for a given environment; it is queried once for each Invoke.
        /// </summary>
        public Reader<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>>> reader;

        internal CancelStatusProposalEventsReader(CancelStatusProposalCommand<TReadModel> command, CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>>> reader)
        {
            this.command = command;
            this.builder = builder;
            this.reader = reader;
        }

        /// <summary>
        /// Combines the session step and the cancel continuation into one state step for the given
        /// environment.
        /// </summary>
        public override MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> environment)
        {
            // A new continuation is built on each call because it captures this environment
            // together with the command and builder.
            FSharpFunc<Session<TReadModel, TSession>, MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>> continuation = new CancelStatusProposalContinuation<TSession, TError, TReadModel, TDomainEvent, TState>(command, builder, environment);
            // The reader is applied to the environment now, but the session's state function does
            // not run until the returned MState is given a state.
            MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> sessionState = reader.Reader.Invoke(environment);
            // The returned MState runs the session step and then the continuation, as
            // BindSessionState does.
            return new MState<TState, FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>>(new BindSessionState<TSession, TReadModel, TDomainEvent, TState>(continuation, sessionState));
        }
    }

    /// <summary>
    /// State function that returns a stored session result and passes the incoming state through
    /// untouched, for use on the success path of accepting a proposal.
    /// </summary>
    [Serializable]
    internal sealed class AcceptStatusProposalOkState<TSession, TReadModel, TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState>>
    {
        public FSharpResult<Session<TReadModel, TSession>, ExecutionError> result;

        internal AcceptStatusProposalOkState(FSharpResult<Session<TReadModel, TSession>, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that ignores the environment and always returns the same stored session step.
    /// </summary>
    [Serializable]
    internal sealed class AcceptStatusProposalOkReader<TSession, TError, TReadModel, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> state12;

        internal AcceptStatusProposalOkReader(MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> state12)
        {
            this.state12 = state12;
        }

        /// <summary>
        /// The environment argument is not read, so every environment gets the identical MState
        /// instance.
        /// </summary>
        public override MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state12;
        }
    }

    /// <summary>
    /// State function that returns a stored session result, here on the error path, and leaves the
    /// state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class AcceptStatusProposalErrorState<TSession, TReadModel, TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState>>
    {
        public FSharpResult<Session<TReadModel, TSession>, ExecutionError> result;

        internal AcceptStatusProposalErrorState(FSharpResult<Session<TReadModel, TSession>, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Session<TReadModel, TSession>, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that ignores the environment and returns the stored error-path session step.
    /// </summary>
    [Serializable]
    internal sealed class AcceptStatusProposalErrorReader<TSession, TError, TReadModel, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> state13;

        internal AcceptStatusProposalErrorReader(MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> state13)
        {
            this.state13 = state13;
        }

        public override MState<TState, FSharpResult<Session<TReadModel, TSession>, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state13;
        }
    }

    /// <summary>
    /// State function that returns a stored unit result (Ok or Error) with the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultState3<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal UnitResultState3(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that ignores the environment and returns the stored unit-result step.
    /// </summary>
    [Serializable]
    internal sealed class FixedUnitState<TError, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state14;

        internal FixedUnitState(MState<TState, FSharpResult<Unit, ExecutionError>> state14)
        {
            this.state14 = state14;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state14;
        }
    }

    /// <summary>
    /// State function that returns its stored unit result and passes the incoming state through.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultStateRepeat<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal UnitResultStateRepeat(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that ignores its environment argument and returns the captured unit-result step.
    /// </summary>
    [Serializable]
    internal sealed class FixedUnitStateCopy<TError, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state15;

        internal FixedUnitStateCopy(MState<TState, FSharpResult<Unit, ExecutionError>> state15)
        {
            this.state15 = state15;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state15;
        }
    }

    /// <summary>
    /// State function that returns its stored unit result and leaves the state as it was given.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultStateRetry<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal UnitResultStateRetry(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that returns the captured unit-result step for every environment.
    /// </summary>
    [Serializable]
    internal sealed class FixedUnitStateRepeat<TError, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state16;

        internal FixedUnitStateRepeat(MState<TState, FSharpResult<Unit, ExecutionError>> state16)
        {
            this.state16 = state16;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state16;
        }
    }

    /// <summary>
    /// State function that returns its stored unit result with the incoming state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultStateReplay<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal UnitResultStateReplay(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that ignores the environment and returns the stored unit-result step.
    /// </summary>
    [Serializable]
    internal sealed class FixedUnitStateReplay<TError, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state17;

        internal FixedUnitStateReplay(MState<TState, FSharpResult<Unit, ExecutionError>> state17)
        {
            this.state17 = state17;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state17;
        }
    }

    /// <summary>
    /// State function that returns its stored unit result and passes the state through.
    /// </summary>
    [Serializable]
    internal sealed class UnitResultStateEcho<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        public FSharpResult<Unit, ExecutionError> result;

        internal UnitResultStateEcho(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Reader that returns the captured unit-result step whatever environment it is given.
    /// </summary>
    [Serializable]
    internal sealed class FixedUnitStateEcho<TError, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        public MState<TState, FSharpResult<Unit, ExecutionError>> state18;

        internal FixedUnitStateEcho(MState<TState, FSharpResult<Unit, ExecutionError>> state18)
        {
            this.state18 = state18;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> _arg1)
        {
            return state18;
        }
    }

    /// <summary>
    /// Reads the current time from the command execution environment.
    /// </summary>
    [Serializable]
    internal sealed class NowReader<TError> : FSharpFunc<CommandExecutionEnvironment<TError>, DateTimeOffset>
    {
        internal NowReader()
        {
        }

        /// <summary>
        /// Reads the time from the environment, so each environment passed in decides the time
        /// value.
        /// </summary>
        public override DateTimeOffset Invoke(CommandExecutionEnvironment<TError> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        /// <summary>
        /// A single shared instance per TError suffices because the reader holds no fields.
        /// </summary>
        internal static readonly NowReader<TError> Instance = new NowReader<TError>();
    }

    /// <summary>
    /// State function that returns a stored time result and leaves the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class DateTimeResultState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
    {
        public FSharpResult<DateTimeOffset, ExecutionError> result;

        internal DateTimeResultState(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Lifts a plain time reader into a reader of state steps, so the current time can be combined
    /// with steps that may fail.
    /// </summary>
    [Serializable]
    internal sealed class DateTimeReaderState<TError, TState> : FSharpFunc<CommandExecutionEnvironment<TError>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        /// <summary>
        /// Time reader applied to the environment; NowReader fits this role.
        /// </summary>
        public Reader<CommandExecutionEnvironment<TError>, DateTimeOffset> reader4;

        internal DateTimeReaderState(Reader<CommandExecutionEnvironment<TError>, DateTimeOffset> reader4)
        {
            this.reader4 = reader4;
        }

        public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TError> environment)
        {
            // The time is read when this reader is applied to an environment, not later when the
            // resulting state step is run, so running that step more than once yields the same
            // instant.
            DateTimeOffset now = reader4.Reader.Invoke(environment);
            // Reading the time cannot give an ExecutionError here, so the result is always Ok.
            FSharpResult<DateTimeOffset, ExecutionError> result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
            // The resulting step changes no state; it only supplies the time value.
            return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new DateTimeResultState<TState>(result));
        }
    }

    /// <summary>
    /// AcceptStatusProposal command.
    /// </summary>
    [Serializable]
    internal sealed partial class AcceptStatusProposalExecution<TReadModel, TDomainEvent, TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TReadModel, TDomainEvent>>, ExecutionError>, TState>>
    {
        /// <summary>
        /// Accept command whose data the execution works with.
        /// </summary>
        public AcceptStatusProposalCommand<TReadModel> command;

        /// <summary>
        /// Step that yields the time as a result; its outgoing state is the starting point for the
        /// command's later work.
        /// </summary>
        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

        internal AcceptStatusProposalExecution(AcceptStatusProposalCommand<TReadModel> command, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
        {
            this.command = command;
            this.state = state;
        }
    }
}
