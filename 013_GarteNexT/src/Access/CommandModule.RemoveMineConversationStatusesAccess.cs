/*
 * Builds command executions that record one event about the span over which one's own conversation
 * statuses may be seen: one removes that span, and one updates it from a command. Each execution
 * is a reader over CommandExecutionEnvironment that yields an MState, a function from a threaded
 * state value to a result and the next state. A check step runs first, and BindToEventsState calls
 * the continuation only when that check is Ok. The continuation then reads the environment's Now
 * and wraps it in a one-element event list. The state steps defined here hand the state value
 * along untouched, and an Error skips every later step and comes out as the command's Error.
 */
namespace GarteNex.T.Access;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

public static partial class CommandModule
{
    /// <summary>
    /// Takes away the span over which one's own conversation statuses may be seen: a check that always passes, then one MineConversationStatusesAccessRemoved event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> removeMineConversationStatusesAccess<b, a>() =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                FuncConvert.FromFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(environment => new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindToEventsState<b>(new RemoveMineConversationStatusesAccessContinuation<b, a>(CommandExecutionBuilder.commandExecution, environment), new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new RemoveMineConversationStatusesAccessCheckReader<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new RemoveMineConversationStatusesAccessCheckState<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))).Reader.Invoke(environment))))));

    internal sealed partial class UpdateMineConversationStatusesAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// The command whose mine value becomes the span carried by the Updated event; it is handed
        /// on to MineConversationStatusesAccessUpdatedReader when Invoke runs.
        /// </summary>
        public UpdateMineConversationStatusesAccessCommand command;
        public CommandExecution.Builder bil;
        /// <summary>
        /// The environment captured when the outer reader ran; it is the same one the check reader
        /// received, so the time and the check come from one environment.
        /// </summary>
        public CommandExecutionEnvironment<a> environment;

        internal UpdateMineConversationStatusesAccessContinuation(UpdateMineConversationStatusesAccessCommand command, CommandExecution.Builder c, CommandExecutionEnvironment<a> environment)
        {
            this.command = command;
            bil = c;
            this.environment = environment;
        }

        /// <summary>
        /// The Unit argument is the check's Ok value and carries nothing. The readers are built
        /// here rather than in the constructor, so the time is read only after the check has
        /// passed.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit c)
        {
            // Wraps the shared, field-free instance that returns environment.Now, with no result
            // wrapping and no state.
            var now = new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(MineConversationStatusesAccessNow<a>.bin);
            // Lifts the plain time reader into a command execution whose result is always Ok.
            var nowExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset>(
                new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(new MineConversationStatusesAccessNowReader<b, a>(now)));
            // Chains the time step into the step that builds the Updated event from the command
            // and that time.
            var eventsExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
                new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(new MineConversationStatusesAccessUpdatedReader<b, a>(command, nowExecution.CommandExecution)));
            // Invoking the reader reads the time at once and returns an MState; BindToEventsState
            // then runs it with the state the check left behind.
            return eventsExecution.CommandExecution.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// A state step with a fixed result. BindToEventsState uses it to carry the check's error
    /// forward, now typed as an event-list result, while the state passes through as given.
    /// </summary>
    [Serializable]
    internal sealed class EventsResultState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event>, ExecutionError> result;

        internal EventsResultState(FSharpResult<FSharpList<Event>, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Joins a Unit-producing check step to a continuation that produces events, passing the state
    /// from the first step into the second.
    /// </summary>
    [Serializable]
    internal sealed class BindToEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        internal BindToEventsState(FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation, MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.continuation = continuation;
            this.state = state;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState s)
        {
            // Runs the check first. Its next state, not the incoming one, is what the following
            // step receives, so any change the check makes to the state is kept.
            var (unitResult, nextState) = state.State.Invoke(s);
            MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> next;
            // On error the continuation is never invoked, so no time is read and no event is
            // built. The error value is only re-typed from a Unit result to an event-list result.
            if (unitResult.IsError)
            {
                var error = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(unitResult.ErrorValue);
                next = new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new EventsResultState<TState>(error));
            }
            else
            {
                // ResultValue is Unit here; the continuation ignores it and works from the
                // environment it captured.
                next = continuation.Invoke(unitResult.ResultValue);
            }
            // Example for removal: the check returns (Ok, s1), so this call gets s1 and returns
            // (Ok of [Removed(T)], s1), where T is the environment's Now.
            return next.State.Invoke(nextState);
        }
    }

    /// <summary>
    /// Reader for the whole command. The prerequisite reader's result is bound before UpdateMineConversationStatusesAccessContinuation, so UpdateMineConversationStatusesAccessContinuation
    /// runs only when that result is Ok.
    /// </summary>
    [Serializable]
    internal sealed class UpdateMineConversationStatusesAccessCheckThenExecute<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// Handed to each new continuation so that the Updated event can take its mine value.
        /// </summary>
        public UpdateMineConversationStatusesAccessCommand command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder builder;

        /// <summary>
        /// The prerequisite step whose result decides whether the continuation runs at all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader;

        internal UpdateMineConversationStatusesAccessCheckThenExecute(UpdateMineConversationStatusesAccessCommand command, CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>> reader)
        {
            this.command = command;
            this.builder = builder;
            this.reader = reader;
        }

        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // A new continuation is made for each invocation so that it captures this environment,
            // and the later steps see the same one the check sees.
            FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation = new UpdateMineConversationStatusesAccessContinuation<TState, TEnvironment>(command, builder, environment);
            // This only obtains the check's MState; its state function runs later, when
            // BindToEventsState.Invoke is given a state.
            MState<TState, FSharpResult<Unit, ExecutionError>> state = reader.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindToEventsState<TState>(continuation, state));
        }
    }

    /// <summary>
    /// Returns its stored result and hands the incoming state back unchanged. For removal it is
    /// built with Ok(unit), so that check always passes.
    /// </summary>
    [Serializable]
    internal sealed class RemoveMineConversationStatusesAccessCheckState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;

        internal RemoveMineConversationStatusesAccessCheckState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Ignores the environment and returns the same stored MState on every call, so the check's
    /// outcome is fixed when the reader is built.
    /// </summary>
    [Serializable]
    internal sealed class RemoveMineConversationStatusesAccessCheckReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        internal RemoveMineConversationStatusesAccessCheckReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            return state;
        }
    }

    /// <summary>
    /// Behaves exactly like RemoveMineConversationStatusesAccessCheckState: the stored Unit result
    /// and the unchanged state.
    /// </summary>
    [Serializable]
    internal sealed class RemoveMineConversationStatusesAccessReturnUnitState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;

        internal RemoveMineConversationStatusesAccessReturnUnitState(FSharpResult<Unit, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
        }
    }

    [Serializable]
    internal sealed class RemoveMineConversationStatusesAccessReturnUnitReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<Unit, ExecutionError>> state;

        internal RemoveMineConversationStatusesAccessReturnUnitReader(MState<TState, FSharpResult<Unit, ExecutionError>> state)
        {
            this.state = state;
        }

        public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // Same as RemoveMineConversationStatusesAccessCheckReader: the environment is ignored and the stored state is returned unchanged.
            return state;
        }
    }

    /// <summary>
    /// A plain function from the environment to its Now value. Result wrapping and state threading
    /// are added by MineConversationStatusesAccessNowReader.
    /// </summary>
    [Serializable]
    internal sealed class MineConversationStatusesAccessNow<TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>
    {
        internal MineConversationStatusesAccessNow()
        {
        }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<TEnvironment> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        /// <summary>
        /// MineConversationStatusesAccessNow holds no fields, so one shared instance per TEnvironment serves every call.
        /// </summary>
        internal static readonly MineConversationStatusesAccessNow<TEnvironment> bin = new MineConversationStatusesAccessNow<TEnvironment>();
    }

    /// <summary>
    /// A state step with a fixed time result; it returns the input state unchanged beside that
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class NowResultState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<DateTimeOffset, ExecutionError> result;

        internal NowResultState(FSharpResult<DateTimeOffset, ExecutionError> result)
        {
            this.result = result;
        }

        public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState s)
        {
            return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(result, s);
        }
    }

    /// <summary>
    /// Lifts a plain time reader into the result-and-state form, always as Ok.
    /// </summary>
    [Serializable]
    internal sealed class MineConversationStatusesAccessNowReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> now;

        internal MineConversationStatusesAccessNowReader(Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> now)
        {
            this.now = now;
        }

        public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            // The time is read at this point, when the reader is invoked, so the value is fixed
            // before the state function ever runs.
            DateTimeOffset value = now.Reader.Invoke(environment);
            var result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(value);
            return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new NowResultState<TState>(result));
        }
    }

    /// <summary>
    /// Runs the time step and maps its result to the single Removed event, keeping the state that
    /// the time step returned.
    /// </summary>
    [Serializable]
    internal sealed class RemovedEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

        internal RemovedEventsState(MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
        {
            this.state = state;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState s)
        {
            // The time step runs first, and its next state is the one placed in the returned
            // tuple.
            var (nowResult, nextState) = state.State.Invoke(s);
            FSharpResult<FSharpList<Event>, ExecutionError> events;
            // An error from the time step comes through as an error with no event.
            if (nowResult.IsError)
            {
                events = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(nowResult.ErrorValue);
            }
            else
            {
                // The Removed event carries only the time; unlike the Updated event, it takes no
                // value from a command.
                var removed = Event.NewMineConversationStatusesAccessRemoved(new MineConversationStatusesAccessRemovedEvent(nowResult.ResultValue));
                // Consing onto Empty gives a list with exactly one event.
                events = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(FSharpList<Event>.Cons(removed, FSharpList<Event>.Empty));
            }
            return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(events, nextState);
        }
    }

    /// <summary>
    /// Invokes the time reader with the environment, then leaves the mapping to events to
    /// RemovedEventsState when the state runs.
    /// </summary>
    [Serializable]
    internal sealed class MineConversationStatusesAccessRemovedReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> now;

        internal MineConversationStatusesAccessRemovedReader(Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> now)
        {
            this.now = now;
        }

        public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
        {
            MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state = now.Reader.Invoke(environment);
            return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new RemovedEventsState<TState>(state));
        }
    }

    [Serializable]
    internal sealed partial class RemoveMineConversationStatusesAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder bio;

        /// <summary>
        /// The environment captured by the outer reader. Invoke passes it to the time and event
        /// readers, so Now is taken from the same environment the check received.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecutionEnvironment<a> environment;

        internal RemoveMineConversationStatusesAccessContinuation(CommandExecution.Builder c, CommandExecutionEnvironment<a> environment)
        {
            bio = c;
            this.environment = environment;
        }

        /// <summary>
        /// Reads the time from the captured environment and turns it into the one
        /// MineConversationStatusesAccessRemoved event.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit c)
        {
            // Same time reader as in the update path: the shared instance returning
            // environment.Now.
            var now = new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(MineConversationStatusesAccessNow<a>.bin);
            var nowExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset>(
                new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(new MineConversationStatusesAccessNowReader<b, a>(now)));
            // Differs from the update path only here, where the time feeds the Removed event
            // reader and no command is involved.
            var eventsExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
                new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(new MineConversationStatusesAccessRemovedReader<b, a>(nowExecution.CommandExecution)));
            // Reads the time now and returns the MState that BindToEventsState runs with the
            // check's next state.
            return eventsExecution.CommandExecution.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// Turns the time step into the one MineConversationStatusesAccessUpdated event for the
    /// command's span; an error from the time step passes through with no event.
    /// </summary>
    internal sealed class MineConversationStatusesAccessUpdatedReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
    {
        /// <summary>
        /// Its mine value becomes the first argument of the Updated event.
        /// </summary>
        public UpdateMineConversationStatusesAccessCommand command;
        public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> now;

        internal MineConversationStatusesAccessUpdatedReader(UpdateMineConversationStatusesAccessCommand command, Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> now)
        {
            this.command = command;
            this.now = now;
        }

        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment)
        {
            // The time reader is invoked here with the environment; only its resulting state
            // function runs inside the lambda below.
            var time = now.Reader.Invoke(environment);
            // Copying to a local makes the lambda keep the command seen at Invoke, even if the
            // public field is reassigned afterwards.
            var command = this.command;
            return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(FuncConvert.FromFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>(s =>
            {
                // Runs the time step with the incoming state; its next state is the one returned
                // with the events.
                var (result, next) = time.State.Invoke(s);
                // Example: with the environment's Now T and command.mine m, the result is Ok of a
                // one-element list holding Updated(m, T). An Error from the time step yields Error
                // and no event.
                var events = result.IsError
                    ? FSharpResult<FSharpList<Event>, ExecutionError>.NewError(result.ErrorValue)
                    : FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(FSharpList<Event>.Cons(Event.NewMineConversationStatusesAccessUpdated(new MineConversationStatusesAccessUpdatedEvent(command.mine, result.ResultValue)), FSharpList<Event>.Empty));
                return (events, next);
            }));
        }
    }
}
