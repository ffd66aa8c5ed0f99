/*
 * Builds reader-over-state computations that turn cancel and refuse status request commands into
 * event lists, with failures carried as ExecutionError results. Each step is a closure object: a
 * reader takes a CommandExecutionEnvironment and returns an MState, and an MState wraps a function
 * from a state to a pair of result and next state. For a refusal, the current time is read from
 * the environment and lifted into an Ok result inside the state. It is then turned into a
 * one-event list, and an error from the time step is passed on unchanged. For a cancellation, a
 * session is read and its state is bound to a continuation that holds the command, builder and
 * environment, while small helper pairs lift a fixed result into the state and return a fixed
 * MState for any environment.
 */
using System;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession;

public static partial class Command
{
	/// <summary>
	/// Reader for a cancel command: given an environment, it produces the state computation that
	/// yields the cancel events, built from the session that the stored reader supplies.
	/// </summary>
	internal sealed class CancelStatusRequestEventsReader<TSession, TEnvironment, TContext, TEvent, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>>
	{
		/// <summary>
		/// The cancel command handed to the continuation once the session is known.
		/// </summary>
		public CancelStatusRequestCommand<TContext> command;
		public CommandExecution.Builder builder;
		/// <summary>
		/// Supplies the session, or an ExecutionError, as a state computation for a given
		/// environment.
		/// </summary>
		public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>>> reader;

		internal CancelStatusRequestEventsReader(CancelStatusRequestCommand<TContext> command, CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>>> reader)
		{
			this.command = command;
			this.builder = builder;
			this.reader = reader;
		}

		/// <summary>
		/// Nothing here produces events directly; the events come from the continuation once the
		/// bound state computation is run.
		/// </summary>
		public override MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
		{
			// The continuation is built with the environment of this call, so it sees the same
			// environment that the session reader is given on the next line.
			FSharpFunc<Session<TContext, TSession>, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>> continuation = new CancelStatusRequestContinuation<TSession, TEnvironment, TContext, TEvent, TState>(command, builder, environment);
			// The reader returns an MState, so the session's state step is handed on as a value
			// instead of being run here.
			MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> sessionState = reader.Reader.Invoke(environment);
			// BindSessionState receives both the continuation and the session state, and it
			// becomes the state function of the returned computation.
			return new MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>(new BindSessionState<TSession, TContext, TEvent, TState>(continuation, sessionState));
		}
	}

	/// <summary>
	/// State step that returns its stored session result and passes the incoming state on
	/// unchanged, so it never alters the state.
	/// </summary>
	internal sealed class RefuseStatusRequestOkState<TSession, TContext, TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<Session<TContext, TSession>, ExecutionError>, TState>>
	{
		public FSharpResult<Session<TContext, TSession>, ExecutionError> result;

		internal RefuseStatusRequestOkState(FSharpResult<Session<TContext, TSession>, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<Session<TContext, TSession>, ExecutionError>, TState> Invoke(TState s)
		{
			// The state is returned as received; only the stored result is paired with it.
			return new ValueTuple<FSharpResult<Session<TContext, TSession>, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Reader that ignores its environment and returns the same stored MState on every call.
	/// </summary>
	internal sealed class RefuseStatusRequestOkReader<TSession, TEnvironment, TContext, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>>>
	{
		public MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> state4;

		internal RefuseStatusRequestOkReader(MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> state4)
		{
			this.state4 = state4;
		}

		public override MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state4;
		}
	}

	/// <summary>
	/// Same shape as RefuseStatusRequestOkState: it returns the stored session result and leaves
	/// the state as it is. The stored value can be an Ok or an Error; this class does not check
	/// which.
	/// </summary>
	internal sealed class RefuseStatusRequestErrorState<TSession, TContext, TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<Session<TContext, TSession>, ExecutionError>, TState>>
	{
		public FSharpResult<Session<TContext, TSession>, ExecutionError> result;

		internal RefuseStatusRequestErrorState(FSharpResult<Session<TContext, TSession>, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<Session<TContext, TSession>, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<Session<TContext, TSession>, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Reader that returns the stored state5 for any environment, the error-side counterpart of
	/// RefuseStatusRequestOkReader.
	/// </summary>
	internal sealed class RefuseStatusRequestErrorReader<TSession, TEnvironment, TContext, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>>>
	{
		public MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> state5;

		internal RefuseStatusRequestErrorReader(MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> state5)
		{
			this.state5 = state5;
		}

		public override MState<TState, FSharpResult<Session<TContext, TSession>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state5;
		}
	}

	/// <summary>
	/// State step over a Unit result: it pairs the stored result with the unchanged incoming state.
	/// </summary>
	internal sealed class UnitResultState2<TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
	{
		public FSharpResult<Unit, ExecutionError> result;

		internal UnitResultState2(FSharpResult<Unit, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Returns the stored Unit state computation whatever environment is passed.
	/// </summary>
	internal sealed class UnitEnvironmentState<TEnvironment, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
	{
		public MState<TState, FSharpResult<Unit, ExecutionError>> state6;

		internal UnitEnvironmentState(MState<TState, FSharpResult<Unit, ExecutionError>> state6)
		{
			this.state6 = state6;
		}

		public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state6;
		}
	}

	/// <summary>
	/// Same shape as UnitResultState2: it returns a fixed Unit result and the state untouched.
	/// </summary>
	internal sealed class UnitResultStep<TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<Unit, ExecutionError>, TState>>
	{
		public FSharpResult<Unit, ExecutionError> result;

		internal UnitResultStep(FSharpResult<Unit, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Returns state7 for any environment, in the same way as UnitEnvironmentState.
	/// </summary>
	internal sealed class UnitEnvironmentStep<TEnvironment, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, ExecutionError>>>
	{
		public MState<TState, FSharpResult<Unit, ExecutionError>> state7;

		internal UnitEnvironmentStep(MState<TState, FSharpResult<Unit, ExecutionError>> state7)
		{
			this.state7 = state7;
		}

		public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state7;
		}
	}

	/// <summary>
	/// State step that yields a fixed RequestedStatusInfo result and keeps the state as given.
	/// </summary>
	internal sealed class StatusInfoResultState<TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState>>
	{
		public FSharpResult<RequestedStatusInfo, ExecutionError> result;

		internal StatusInfoResultState(FSharpResult<RequestedStatusInfo, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Reader that returns the stored RequestedStatusInfo computation and never looks at the
	/// environment.
	/// </summary>
	internal sealed class StatusInfoEnvironmentState<TEnvironment, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>>
	{
		public MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> state8;

		internal StatusInfoEnvironmentState(MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> state8)
		{
			this.state8 = state8;
		}

		public override MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state8;
		}
	}

	/// <summary>
	/// Same shape as StatusInfoResultState, with its own stored result.
	/// </summary>
	internal sealed class StatusInfoResultStep<TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState>>
	{
		public FSharpResult<RequestedStatusInfo, ExecutionError> result;

		internal StatusInfoResultStep(FSharpResult<RequestedStatusInfo, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Returns state9 for any environment, so invoking it twice gives the same MState instance.
	/// </summary>
	internal sealed class StatusInfoEnvironmentStep<TEnvironment, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>>
	{
		public MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> state9;

		internal StatusInfoEnvironmentStep(MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> state9)
		{
			this.state9 = state9;
		}

		public override MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state9;
		}
	}

	/// <summary>
	/// One more fixed RequestedStatusInfo state step; the state passes through unchanged.
	/// </summary>
	internal sealed class StatusInfoResultHolder<TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState>>
	{
		public FSharpResult<RequestedStatusInfo, ExecutionError> result;

		internal StatusInfoResultHolder(FSharpResult<RequestedStatusInfo, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<RequestedStatusInfo, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Returns state10 whatever environment is passed.
	/// </summary>
	internal sealed class StatusInfoEnvironmentHolder<TEnvironment, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>>>
	{
		public MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> state10;

		internal StatusInfoEnvironmentHolder(MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> state10)
		{
			this.state10 = state10;
		}

		public override MState<TState, FSharpResult<RequestedStatusInfo, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1)
		{
			return state10;
		}
	}

	/// <summary>
	/// Reader that takes the current time from the command execution environment; it has no fields,
	/// so one instance per TEnvironment is enough.
	/// </summary>
	internal sealed class CurrentTimeReader<TEnvironment>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset>
	{
		/// <summary>
		/// Shared instance, created once for each closed TEnvironment type.
		/// </summary>
		internal static readonly CurrentTimeReader<TEnvironment> Instance = new CurrentTimeReader<TEnvironment>();

		internal CurrentTimeReader()
		{
		}

		/// <summary>
		/// The result is whatever the environment reports as Now when this is invoked.
		/// </summary>
		public override DateTimeOffset Invoke(CommandExecutionEnvironment<TEnvironment> commandExecutionEnvironment)
		{
			return commandExecutionEnvironment.Now;
		}
	}

	internal sealed class TimeResultState<TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>>
	{
		public FSharpResult<DateTimeOffset, ExecutionError> result;

		internal TimeResultState(FSharpResult<DateTimeOffset, ExecutionError> result)
		{
			this.result = result;
		}

		public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState s)
		{
			return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState>(result, s);
		}
	}

	/// <summary>
	/// Lifts the plain time reader into the state-and-result shape used by the other steps, so the
	/// time can be sequenced with them.
	/// </summary>
	internal sealed class TimeResultReader<TEnvironment, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>>
	{
		public Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> timeReader;

		internal TimeResultReader(Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> timeReader)
		{
			this.timeReader = timeReader;
		}

		public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
		{
			// The time is read as soon as the environment is supplied, not later when the state
			// function runs.
			DateTimeOffset now = timeReader.Reader.Invoke(environment);
			// Wrapped as Ok, so this step itself never produces an ExecutionError.
			FSharpResult<DateTimeOffset, ExecutionError> result = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(now);
			// The state step returns this fixed Ok time and leaves the state unchanged.
			return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new TimeResultState<TState>(result));
		}
	}

	/// <summary>
	/// State step that runs the time computation and turns its outcome into the refusal event list.
	/// </summary>
	internal sealed class RefuseStatusRequestResult<TContext, TEvent, TState>
		: FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>, TState>>
	{
		public RefuseStatusRequestCommand<TContext, TEvent> command;
		/// <summary>
		/// The time computation run first inside Invoke; its resulting state is the one returned.
		/// </summary>
		public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;

		internal RefuseStatusRequestResult(RefuseStatusRequestCommand<TContext, TEvent> command, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state)
		{
			this.command = command;
			this.state = state;
		}

		public override ValueTuple<FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>, TState> Invoke(TState s)
		{
			// Running the time step first threads the incoming state through it, so any change it
			// makes is kept.
			ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> step = state.State.Invoke(s);
			// The next state is returned on both paths, including when the time step failed.
			TState nextState = step.Item2;
			FSharpResult<DateTimeOffset, ExecutionError> timeResult = step.Item1;
			FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError> events;
			// An error from the time step is passed on with the same ExecutionError, and no event
			// is created.
			if (timeResult.IsError)
			{
				events = FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>.NewError(timeResult.ErrorValue);
			}
			else
			{
				DateTimeOffset refusedAt = timeResult.ResultValue;
				// With an Ok time t, the result is Ok of a one-element list holding
				// StatusRequestRefused built from command.yz, command.za and t.
				events = FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>.NewOk(
					FSharpList<Event<TContext, TEvent>>.Cons(
						Event<TContext, TEvent>.NewStatusRequestRefused(new StatusRequestRefusedEvent<TEvent>(command.yz, command.za, refusedAt)),
						FSharpList<Event<TContext, TEvent>>.Empty));
			}
			return new ValueTuple<FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>, TState>(events, nextState);
		}
	}

	/// <summary>
	/// Reader for a refuse command: it fetches the time computation for the given environment and
	/// pairs it with the command.
	/// </summary>
	internal sealed class RefuseStatusRequestExecution<TEnvironment, TContext, TEvent, TState>
		: FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>>
	{
		public RefuseStatusRequestCommand<TContext, TEvent> command;
		/// <summary>
		/// Maps an environment to the time computation whose result becomes the refusal time.
		/// </summary>
		public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> timeState;

		internal RefuseStatusRequestExecution(RefuseStatusRequestCommand<TContext, TEvent> command, Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> timeState)
		{
			this.command = command;
			this.timeState = timeState;
		}

		public override MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment)
		{
			// The time computation is taken from this same environment, so the event's time comes
			// from the environment passed to Invoke.
			MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> time = timeState.Reader.Invoke(environment);
			// The returned MState has not run yet; the time step and event creation happen only
			// when its state function is invoked.
			return new MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>(new RefuseStatusRequestResult<TContext, TEvent, TState>(command, time));
		}
	}

	[Serializable]
	internal sealed partial class RefuseStatusRequestContext<TEnvironment, TContext, TEvent, TState>
		: FSharpFunc<RequestedStatusInfo, MState<TState, FSharpResult<FSharpList<Event<TContext, TEvent>>, ExecutionError>>>
	{
		/// <summary>
		/// The refuse command whose yz and za values go into the refusal event.
		/// </summary>
		public RefuseStatusRequestCommand<TContext, TEvent> command;
		public CommandExecution.Builder builder;
		/// <summary>
		/// The environment of the current execution, kept alongside the command and builder.
		/// </summary>
		public CommandExecutionEnvironment<TEnvironment> environment;
	}
}
