/*
 * Assembles, from hand-written FSharpFunc subclasses, the two-layer pipelines that turn an add or
 * remove public phone number command into a list of domain events. Each Reader class takes a
 * CommandExecutionEnvironment and returns an MState, and each State class takes a state value and
 * returns a (result, state) pair. The unit readers return a fixed MState whatever the environment,
 * while the timestamp readers read Now from the environment and wrap it in Ok. The events reader
 * resolves both inner readers against one environment and defers to an events state. That state
 * runs the unit step, then the timestamp step, threads the state through both, and yields the
 * first error found or a one-event list.
 */
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;

namespace GarteNex.P.ContactOffice
{
    public static partial class CommandModule
    {
        internal sealed partial class AddCommandUnitState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, ExecutionError>, b>>
        {
            /// <summary>
            /// Fixed result returned by every Invoke call; the type parameter b is the state type
            /// that Invoke passes through.
            /// </summary>
            public FSharpResult<Unit, ExecutionError> a;

            internal AddCommandUnitState(FSharpResult<Unit, ExecutionError> a)
            {
                this.a = a;
            }

            /// <summary>
            /// Pairs the stored result with the incoming state unchanged, so this step can never
            /// alter state; it only lifts a ready-made result into the state layer.
            /// </summary>
            public override ValueTuple<FSharpResult<Unit, ExecutionError>, b> Invoke(b state)
            {
                return new ValueTuple<FSharpResult<Unit, ExecutionError>, b>(a, state);
            }
        }

        internal sealed class AddCommandUnitReader<TState, TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            /// <summary>
            /// Handed back for every environment; Invoke never reads the environment, so the same
            /// MState instance is shared by all calls.
            /// </summary>
            public MState<TState, FSharpResult<Unit, ExecutionError>> unitState;

            internal AddCommandUnitReader(MState<TState, FSharpResult<Unit, ExecutionError>> unitState)
            {
                this.unitState = unitState;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TContext> environment)
            {
                return unitState;
            }
        }

        /// <summary>
        /// Takes the time from the environment's Now rather than from a system clock, so event
        /// timestamps follow whatever the execution environment supplies.
        /// </summary>
        internal sealed class AddCommandNowReader<TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, DateTimeOffset>
        {
            internal AddCommandNowReader()
            {
            }

            public override DateTimeOffset Invoke(CommandExecutionEnvironment<TContext> commandExecutionEnvironment)
            {
                return commandExecutionEnvironment.Now;
            }

            /// <summary>
            /// Holds no fields, so one shared instance per closed TContext type serves every
            /// caller; C# gives each generic instantiation its own static field.
            /// </summary>
            internal static readonly AddCommandNowReader<TContext> Instance = new AddCommandNowReader<TContext>();
        }

        internal sealed class AddCommandTimestampState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
        {
            /// <summary>
            /// As built by AddCommandTimestampReader this is always Ok holding the environment's
            /// Now.
            /// </summary>
            public FSharpResult<DateTimeOffset, ExecutionError> timestampResult;

            internal AddCommandTimestampState(FSharpResult<DateTimeOffset, ExecutionError> timestampResult)
            {
                this.timestampResult = timestampResult;
            }

            /// <summary>
            /// Like the unit state, it returns its stored result and leaves the state untouched.
            /// </summary>
            public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(timestampResult, state);
            }
        }

        internal sealed class AddCommandTimestampReader<TState, TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
        {
            /// <summary>
            /// Source of the current time; AddCommandNowReader.Instance fits this role because it
            /// returns environment.Now.
            /// </summary>
            public Reader<CommandExecutionEnvironment<TContext>, DateTimeOffset> nowReader;

            internal AddCommandTimestampReader(Reader<CommandExecutionEnvironment<TContext>, DateTimeOffset> nowReader)
            {
                this.nowReader = nowReader;
            }

            public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TContext> environment)
            {
                // The clock is read here, when the reader is applied, not later when the resulting
                // state function runs; running that MState repeatedly therefore reuses one
                // timestamp.
                DateTimeOffset now = nowReader.Reader.Invoke(environment);
                var timestampResult = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
                return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new AddCommandTimestampState<TState>(timestampResult));
            }
        }

        internal sealed class AddPublicPhoneNumberEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
        {
            /// <summary>
            /// Supplies PhoneNumber for the emitted event; nothing else on the command is read
            /// here.
            /// </summary>
            public AddPublicPhoneNumberCommand command;
            /// <summary>
            /// Runs first; its Unit result is the gate that decides whether an event is produced.
            /// </summary>
            public MState<TState, FSharpResult<Unit, ExecutionError>> originalFunctionState;
            /// <summary>
            /// Runs second on the state left by originalFunctionState and supplies the event
            /// timestamp.
            /// </summary>
            public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> getNewTimestampFunctionState;

            internal AddPublicPhoneNumberEventsState(AddPublicPhoneNumberCommand command, MState<TState, FSharpResult<Unit, ExecutionError>> originalFunctionState, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> getNewTimestampFunctionState)
            {
                this.command = command;
                this.originalFunctionState = originalFunctionState;
                this.getNewTimestampFunctionState = getNewTimestampFunctionState;
            }

            /// <summary>
            /// Example: unit step gives Ok(()), timestamp step gives Ok(t), so the result is
            /// Ok([PublicPhoneNumberAdded(phone, t)]) with the state after both steps; if the unit
            /// step gives Error e, the result is Error e.
            /// </summary>
            public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState initialState)
            {
                // Must run first because its output state is the input to the timestamp step;
                // swapping the order would change which state each step sees.
                var (originalFunctionResultValue, stateAfterOriginalFunction) =
                    originalFunctionState.State.Invoke(initialState);

                // Runs even when the unit step already failed, so both steps always execute and
                // any state change made by the timestamp step is kept.
                var (timestampResultValue, stateAfterGetNewTimestampFunction) =
                    getNewTimestampFunctionState.State.Invoke(stateAfterOriginalFunction);

                FSharpResult<FSharpList<Event>, ExecutionError> eventsResult;
                // The unit step's error wins over a timestamp error, so when both fail only the
                // first one is reported.
                if (originalFunctionResultValue.IsError)
                {
                    eventsResult = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(originalFunctionResultValue.ErrorValue);
                }
                else if (timestampResultValue.IsError)
                {
                    eventsResult = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(timestampResultValue.ErrorValue);
                }
                else
                {
                    // On success the list always holds exactly one event, built from the command's
                    // phone number and the timestamp read from the environment.
                    eventsResult = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                        FSharpList<Event>.Cons(
                            Event.NewPublicPhoneNumberAdded(new PublicPhoneNumberAddedEvent(command.PhoneNumber, timestampResultValue.ResultValue)),
                            FSharpList<Event>.Empty));
                }

                // The state after both steps is returned on success and on error alike; a failure
                // does not roll state back to initialState.
                return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(eventsResult, stateAfterGetNewTimestampFunction);
            }
        }

        internal sealed class AddPublicPhoneNumberEventsReader<TState, TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            public AddPublicPhoneNumberCommand command;
            public Reader<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<Unit, ExecutionError>>> originalFunctionResult;
            public Reader<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> getNewTimestampFunctionResult;

            internal AddPublicPhoneNumberEventsReader(AddPublicPhoneNumberCommand command, Reader<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<Unit, ExecutionError>>> originalFunctionResult, Reader<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> getNewTimestampFunctionResult)
            {
                this.command = command;
                this.originalFunctionResult = originalFunctionResult;
                this.getNewTimestampFunctionResult = getNewTimestampFunctionResult;
            }

            /// <summary>
            /// Applies both inner readers to the same environment before any state runs, so they
            /// share one Now and one context. No state is touched here; the work is deferred to the
            /// returned state function.
            /// </summary>
            public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TContext> environment)
            {
                var originalFunctionState = originalFunctionResult.Reader.Invoke(environment);
                var getNewTimestampFunctionState = getNewTimestampFunctionResult.Reader.Invoke(environment);
                return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(
                    new AddPublicPhoneNumberEventsState<TState>(command, originalFunctionState, getNewTimestampFunctionState));
            }
        }

        /// <summary>
        /// Same shape and behaviour as AddCommandUnitState: a fixed result paired with unchanged
        /// state.
        /// </summary>
        internal sealed class RemoveCommandFirstUnitState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            /// <summary>
            /// Returned as is on every call; the state passes through unchanged.
            /// </summary>
            public FSharpResult<Unit, ExecutionError> unitResult;

            internal RemoveCommandFirstUnitState(FSharpResult<Unit, ExecutionError> unitResult)
            {
                this.unitResult = unitResult;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(unitResult, state);
            }
        }

        /// <summary>
        /// Ignores the environment and returns the stored unitState, like AddCommandUnitReader.
        /// </summary>
        internal sealed class RemoveCommandFirstUnitReader<TState, TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> unitState;

            internal RemoveCommandFirstUnitReader(MState<TState, FSharpResult<Unit, ExecutionError>> unitState)
            {
                this.unitState = unitState;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TContext> environment)
            {
                return unitState;
            }
        }

        /// <summary>
        /// Structurally identical to RemoveCommandFirstUnitState. Nothing in this class itself
        /// tells the two apart; only the position where a caller uses each one does.
        /// </summary>
        internal sealed class RemoveCommandSecondUnitState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
        {
            public FSharpResult<Unit, ExecutionError> unitResult;

            internal RemoveCommandSecondUnitState(FSharpResult<Unit, ExecutionError> unitResult)
            {
                this.unitResult = unitResult;
            }

            public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(unitResult, state);
            }
        }

        /// <summary>
        /// Counterpart reader for the second unit state; it also ignores the environment.
        /// </summary>
        internal sealed class RemoveCommandSecondUnitReader<TState, TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<Unit, ExecutionError>>>
        {
            public MState<TState, FSharpResult<Unit, ExecutionError>> unitState;

            internal RemoveCommandSecondUnitReader(MState<TState, FSharpResult<Unit, ExecutionError>> unitState)
            {
                this.unitState = unitState;
            }

            public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TContext> environment)
            {
                return unitState;
            }
        }

        /// <summary>
        /// Same logic as AddCommandNowReader. It reads Now from the environment, so removal events
        /// are stamped with the environment's time.
        /// </summary>
        internal sealed class RemoveCommandNowReader<TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, DateTimeOffset>
        {
            internal RemoveCommandNowReader()
            {
            }

            public override DateTimeOffset Invoke(CommandExecutionEnvironment<TContext> commandExecutionEnvironment)
            {
                return commandExecutionEnvironment.Now;
            }

            /// <summary>
            /// One field-free instance per closed TContext type, shared by all callers.
            /// </summary>
            internal static readonly RemoveCommandNowReader<TContext> Instance = new RemoveCommandNowReader<TContext>();
        }

        internal sealed class RemoveCommandTimestampState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
        {
            /// <summary>
            /// Holds Ok with the environment's Now when built by RemoveCommandTimestampReader.
            /// </summary>
            public FSharpResult<DateTimeOffset, ExecutionError> timestampResult;

            internal RemoveCommandTimestampState(FSharpResult<DateTimeOffset, ExecutionError> timestampResult)
            {
                this.timestampResult = timestampResult;
            }

            public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState state)
            {
                return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(timestampResult, state);
            }
        }

        /// <summary>
        /// Reads the clock once, when the reader is applied. It wraps the time in Ok inside a state
        /// function that leaves the state unchanged.
        /// </summary>
        internal sealed class RemoveCommandTimestampReader<TState, TContext> : FSharpFunc<CommandExecutionEnvironment<TContext>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
        {
            public Reader<CommandExecutionEnvironment<TContext>, DateTimeOffset> nowReader;

            internal RemoveCommandTimestampReader(Reader<CommandExecutionEnvironment<TContext>, DateTimeOffset> nowReader)
            {
                this.nowReader = nowReader;
            }

            public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TContext> environment)
            {
                // Evaluated at reader time; every later run of the returned MState yields this
                // same instant.
                DateTimeOffset now = nowReader.Reader.Invoke(environment);
                var timestampResult = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
                return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new RemoveCommandTimestampState<TState>(timestampResult));
            }
        }

        /// <summary>
        /// Mirror of AddPublicPhoneNumberEventsState, but it emits PublicPhoneNumberRemoved built
        /// from a RemovePublicPhoneNumberCommand.
        /// </summary>
        internal sealed class RemovePublicPhoneNumberEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
        {
            public RemovePublicPhoneNumberCommand command;
            public MState<TState, FSharpResult<Unit, ExecutionError>> originalFunctionState;
            public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> getNewTimestampFunctionState;

            internal RemovePublicPhoneNumberEventsState(RemovePublicPhoneNumberCommand command, MState<TState, FSharpResult<Unit, ExecutionError>> originalFunctionState, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> getNewTimestampFunctionState)
            {
                this.command = command;
                this.originalFunctionState = originalFunctionState;
                this.getNewTimestampFunctionState = getNewTimestampFunctionState;
            }

            /// <summary>
            /// Same sequencing as the add path: unit step, then timestamp step on the threaded
            /// state, then the first error or one removal event.
            /// </summary>
            public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState initialState)
            {
                var (originalFunctionResultValue, stateAfterOriginalFunction) =
                    originalFunctionState.State.Invoke(initialState);

                // Always executed, even after a unit-step error, so its state effects survive a
                // failed command.
                var (timestampResultValue, stateAfterGetNewTimestampFunction) =
                    getNewTimestampFunctionState.State.Invoke(stateAfterOriginalFunction);

                FSharpResult<FSharpList<Event>, ExecutionError> eventsResult;
                // A unit-step error takes precedence over a timestamp error.
                if (originalFunctionResultValue.IsError)
                {
                    eventsResult = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(originalFunctionResultValue.ErrorValue);
                }
                else if (timestampResultValue.IsError)
                {
                    eventsResult = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(timestampResultValue.ErrorValue);
                }
                else
                {
                    // Exactly one removal event, carrying the command's phone number and the
                    // timestamp from the environment.
                    eventsResult = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(
                        FSharpList<Event>.Cons(
                            Event.NewPublicPhoneNumberRemoved(new PublicPhoneNumberRemovedEvent(command.PhoneNumber, timestampResultValue.ResultValue)),
                            FSharpList<Event>.Empty));
                }

                // The final state is returned whether or not an event was produced.
                return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(eventsResult, stateAfterGetNewTimestampFunction);
            }
        }

        internal sealed partial class RemovePublicPhoneNumberEventsReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
        {
            /// <summary>
            /// Phone number source for the removal event, as in RemovePublicPhoneNumberEventsState.
            /// </summary>
            public RemovePublicPhoneNumberCommand command;
            /// <summary>
            /// Reader for the gating unit step; a is the context type of
            /// CommandExecutionEnvironment and b is the state type of MState.
            /// </summary>
            public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>> originalFunctionResult;
            /// <summary>
            /// Reader yielding the timestamp step; like the add reader's, it is meant to be applied
            /// to the same environment as originalFunctionResult.
            /// </summary>
            public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> getNewTimestampFunctionResult;

            /// <summary>
            /// Only stores its arguments; nothing is evaluated until the reader is invoked with an
            /// environment.
            /// </summary>
            internal RemovePublicPhoneNumberEventsReader(RemovePublicPhoneNumberCommand command, Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>> originalFunctionResult, Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> getNewTimestampFunctionResult)
            {
                this.command = command;
                this.originalFunctionResult = originalFunctionResult;
                this.getNewTimestampFunctionResult = getNewTimestampFunctionResult;
            }
        }
    }
}
