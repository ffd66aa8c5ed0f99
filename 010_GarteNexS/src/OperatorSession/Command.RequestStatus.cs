/*
 * Builds reader-over-state computations for a status request command. Each reader type takes a
 * CommandExecutionEnvironment and returns an MState, whose inner function takes the current state
 * and returns a result paired with the next state. The constant pairs lift ready-made Ok or Error
 * values into this shape: one state function holds a fixed result, and one reader ignores the
 * environment and returns a prebuilt MState. For the request itself, RequestStatusSequence applies
 * a time reader to the environment and wraps the resulting MState in RequestStatusEventState. That
 * state function runs the timestamp computation and turns an Ok timestamp into a one-event list,
 * or passes an error through.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.S.OperatorSession
{
    public static partial class Command
    {
        internal sealed partial class EnsureEventsReader<TEnvironment, TId, TData, TState>
            : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>>
        {
            /// <summary>
            /// Applies the time reader to the environment first, then pairs that timestamp
            /// computation with the class's command in a StartedEventFunction. No state is touched
            /// here, because the returned MState does nothing until a caller invokes it with a
            /// state.
            /// </summary>
            public override MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
            {
                MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> timestamp = TimeReader.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<Event<TId, TData>>, ExecutionError>>(
                    new StartedEventFunction<TId, TData, TState>(command, timestamp));
            }
        }

        /// <summary>
        /// State function that hands back its stored result and passes the incoming state through
        /// untouched, so wrapping it in an MState lifts a finished result into the state layer
        /// without changing the state.
        /// </summary>
        [Serializable]
        internal sealed class RequestStatusOkState<TOutput, TSession, TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<Session<TSession, TOutput>, ExecutionError>, TState>>
        {
            /// <summary>
            /// Fixed at construction; every invocation returns this same value, however many times
            /// the function runs.
            /// </summary>
            public FSharpResult<Session<TSession, TOutput>, ExecutionError> Result;

            internal RequestStatusOkState(FSharpResult<Session<TSession, TOutput>, ExecutionError> result)
            {
                Result = result;
            }

            /// <summary>
            /// Example: with Result = Ok session and incoming state s, this returns (Ok session,
            /// s), so the next step sees s unchanged.
            /// </summary>
            public override ValueTuple<FSharpResult<Session<TSession, TOutput>, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Reader that ignores its environment and returns the MState it was built with, so a
        /// prebuilt MState can be used wherever a reader over the environment is expected.
        /// </summary>
        [Serializable]
        internal sealed class RequestStatusOkReader<TOutput, TInjected, TSession, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>> State;

            internal RequestStatusOkReader(MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>> state)
            {
                State = state;
            }

            /// <summary>
            /// The environment is discarded, so different environments produce the same MState
            /// instance and no clock or injected dependency is read.
            /// </summary>
            public override MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Has the same shape as RequestStatusOkState; nothing in the type limits Result to the
        /// Error case, so a caller must supply an Error value itself.
        /// </summary>
        [Serializable]
        internal sealed class RequestStatusErrorState<TOutput, TSession, TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<Session<TSession, TOutput>, ExecutionError>, TState>>
        {
            public FSharpResult<Session<TSession, TOutput>, ExecutionError> Result;

            internal RequestStatusErrorState(FSharpResult<Session<TSession, TOutput>, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<Session<TSession, TOutput>, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Environment-ignoring reader over a fixed session-result MState, matching
        /// RequestStatusOkReader in behaviour.
        /// </summary>
        [Serializable]
        internal sealed class RequestStatusErrorReader<TOutput, TInjected, TSession, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>> State;

            internal RequestStatusErrorReader(MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>> state)
            {
                State = state;
            }

            /// <summary>
            /// The environment parameter is unused; the stored MState is returned as is.
            /// </summary>
            public override MState<TState, FSharpResult<Session<TSession, TOutput>, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Unit-result form of the constant state function: returns the stored Ok or Error of Unit
        /// with the state unchanged, for steps that report only success or failure.
        /// </summary>
        [Serializable]
        internal sealed class UnitResultState<TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> Result;

            internal UnitResultState(FSharpResult<Unit, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Reader that ignores the environment and returns a fixed MState over a Unit result, so a
        /// finished unit outcome can be used as a reader step.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitState<TInjected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> State;

            internal ConstantUnitState(MState<TState, FSharpResult<Unit, ExecutionError>> state)
            {
                State = state;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Returns its stored Unit result with the state passed through, the same as
        /// UnitResultState.
        /// </summary>
        [Serializable]
        internal sealed class UnitResultHolder<TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> Result;

            internal UnitResultHolder(FSharpResult<Unit, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Returns its stored Unit-result MState for any environment, the same as
        /// ConstantUnitState.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitHolder<TInjected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> State;

            internal ConstantUnitHolder(MState<TState, FSharpResult<Unit, ExecutionError>> state)
            {
                State = state;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Fixed Unit result paired with the unchanged incoming state.
        /// </summary>
        [Serializable]
        internal sealed class UnitResultPair<TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> Result;

            internal UnitResultPair(FSharpResult<Unit, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Environment-ignoring reader over a fixed Unit-result MState.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitPair<TInjected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> State;

            internal ConstantUnitPair(MState<TState, FSharpResult<Unit, ExecutionError>> state)
            {
                State = state;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Fixed Unit result paired with the unchanged incoming state.
        /// </summary>
        [Serializable]
        internal sealed class UnitResultFunc<TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> Result;

            internal UnitResultFunc(FSharpResult<Unit, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Environment-ignoring reader over a fixed Unit-result MState.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitFunc<TInjected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> State;

            internal ConstantUnitFunc(MState<TState, FSharpResult<Unit, ExecutionError>> state)
            {
                State = state;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Constant state function for an event-list result: yields the stored Ok list or Error and
        /// leaves the state as it was.
        /// </summary>
        [Serializable]
        internal sealed class EventListResultState<TAccepted, TRejected, TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>, TState>>
        {
            public FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError> Result;

            internal EventListResultState(FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Reader that returns a fixed event-list MState whatever environment it receives.
        /// </summary>
        [Serializable]
        internal sealed class ConstantEventListState<TInjected, TAccepted, TRejected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>>>
        {
            public MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>> State;

            internal ConstantEventListState(MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>> state)
            {
                State = state;
            }

            public override MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> _)
            {
                return State;
            }
        }

        /// <summary>
        /// Clock function that reads the time from the environment's Now, so the timestamp depends
        /// only on the environment passed in.
        /// </summary>
        [Serializable]
        internal sealed class NowProvider<TInjected> : FSharpFunc<CommandExecutionEnvironment<TInjected>, DateTimeOffset>
        {
            /// <summary>
            /// The class has no fields, so this single shared instance serves every caller for a
            /// given TInjected.
            /// </summary>
            internal static readonly NowProvider<TInjected> Instance = new NowProvider<TInjected>();

            internal NowProvider()
            {
            }

            public override DateTimeOffset Invoke(CommandExecutionEnvironment<TInjected> commandExecutionEnvironment)
            {
                return commandExecutionEnvironment.Now;
            }
        }

        /// <summary>
        /// Constant state function for a timestamp result; the state is passed through unchanged.
        /// </summary>
        [Serializable]
        internal sealed class TimestampResultState<TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
        {
            public FSharpResult<DateTimeOffset, ExecutionError> Result;

            internal TimestampResultState(FSharpResult<DateTimeOffset, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }

        /// <summary>
        /// Reader that turns a plain clock reader into a timestamp MState, wrapping each reading as
        /// an Ok result.
        /// </summary>
        [Serializable]
        internal sealed class TimestampReaderState<TInjected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
        {
            /// <summary>
            /// Clock read against the environment; its Reader member is invoked once per call to
            /// this reader's Invoke.
            /// </summary>
            public Reader<CommandExecutionEnvironment<TInjected>, DateTimeOffset> TimeReader;

            internal TimestampReaderState(Reader<CommandExecutionEnvironment<TInjected>, DateTimeOffset> timeReader)
            {
                TimeReader = timeReader;
            }

            /// <summary>
            /// The time is read as soon as this reader is applied to an environment, not when the
            /// returned MState later runs, so every run of that MState reports the same instant.
            /// </summary>
            public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> environment)
            {
                DateTimeOffset now = TimeReader.Reader.Invoke(environment);
                // Always wraps the reading in Ok, so an MState built here never takes the error
                // branch in RequestStatusEventState.
                FSharpResult<DateTimeOffset, ExecutionError> output = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
                return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new TimestampResultState<TState>(output));
            }
        }

        /// <summary>
        /// State function that produces the events for a status request by first running a
        /// timestamp computation and then building the event from its result.
        /// </summary>
        [Serializable]
        internal sealed class RequestStatusEventState<TAccepted, TRejected, TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>, TState>>
        {
            /// <summary>
            /// Only acceptedStatus is read from the command, and it goes into the event.
            /// </summary>
            public RequestStatusCommand<TAccepted> command;

            /// <summary>
            /// Timestamp computation that runs first on each invocation; the state it returns is
            /// the state this function returns.
            /// </summary>
            public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

            internal RequestStatusEventState(RequestStatusCommand<TAccepted> command, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
            {
                this.command = command;
                this.state = state;
            }

            public override ValueTuple<FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>, TState> Invoke(TState s)
            {
                // Runs the timestamp computation on the incoming state and keeps the state it
                // returns as s1. Any state change made while producing the timestamp therefore
                // carries forward instead of being lost.
                var (now, s1) = state.State.Invoke(s);

                FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError> events;

                // An Error timestamp short-circuits: the same ExecutionError is rewrapped as an
                // event-list error and no event is created.
                if (now.IsError)
                {
                    events = FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>.NewError(now.ErrorValue);
                }
                else
                {
                    DateTimeOffset now2 = now.ResultValue;

                    // Example: timestamp Ok(t) and acceptedStatus a give Ok of a list holding
                    // exactly one StatusProposalAccepted event that carries a and t; Cons onto
                    // Empty keeps the list at a single element.
                    events = FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>.NewOk(
                        FSharpList<Event<TAccepted, TRejected>>.Cons(
                            Event<TAccepted, TRejected>.NewStatusProposalAccepted(new StatusProposalAcceptedEvent(command.acceptedStatus, now2)),
                            FSharpList<Event<TAccepted, TRejected>>.Empty));
                }

                // Both branches return s1 rather than the original s, so state threading is the
                // same on success and on failure.
                return (events, s1);
            }
        }

        /// <summary>
        /// Reader entry point for the status request: applies the time reader to the environment,
        /// then defers the event building to RequestStatusEventState.
        /// </summary>
        [Serializable]
        internal sealed class RequestStatusSequence<TInjected, TAccepted, TRejected, TState>
            : FSharpFunc<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>>>
        {
            public RequestStatusCommand<TAccepted> command;

            /// <summary>
            /// Produces the timestamp MState; this can be an always-Ok reader such as
            /// TimestampReaderState or any other reader of the same type.
            /// </summary>
            public Reader<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> TimeReader;

            internal RequestStatusSequence(
                RequestStatusCommand<TAccepted> command,
                Reader<CommandExecutionEnvironment<TInjected>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader)
            {
                this.command = command;
                TimeReader = timeReader;
            }

            public override MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TInjected> environment)
            {
                // Applying the time reader here fixes which timestamp computation the event state
                // will run. The state itself is threaded only when the returned MState is invoked.
                MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> now = TimeReader.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<Event<TAccepted, TRejected>>, ExecutionError>>(
                    new RequestStatusEventState<TAccepted, TRejected, TState>(command, now));
            }
        }

        /// <summary>
        /// Reads the time from the environment's Now in the same way NowProvider does, with one
        /// shared instance per TInjected.
        /// </summary>
        [Serializable]
        internal sealed class EnvironmentClock<TInjected> : FSharpFunc<CommandExecutionEnvironment<TInjected>, DateTimeOffset>
        {
            internal static readonly EnvironmentClock<TInjected> Instance = new EnvironmentClock<TInjected>();

            internal EnvironmentClock()
            {
            }

            public override DateTimeOffset Invoke(CommandExecutionEnvironment<TInjected> commandExecutionEnvironment)
            {
                return commandExecutionEnvironment.Now;
            }
        }

        /// <summary>
        /// Constant timestamp state function: returns its stored Ok or Error timestamp paired with
        /// the unchanged incoming state.
        /// </summary>
        [Serializable]
        internal sealed class TimestampResultHolder<TState>
            : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
        {
            public FSharpResult<DateTimeOffset, ExecutionError> Result;

            internal TimestampResultHolder(FSharpResult<DateTimeOffset, ExecutionError> result)
            {
                Result = result;
            }

            public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState s)
            {
                return (Result, s);
            }
        }
    }
}
