/*
 * Builds command executions as readers over a CommandExecutionEnvironment that return state
 * computations; each state computation takes a state value and returns a Result paired with the
 * next state. For disabling employee details access, a check step that ignores the environment and
 * yields Ok unit is bound to a continuation, and the continuation builds the time and event
 * readers only if the check is Ok. For enabling messaging sessions access, the environment's Now
 * is lifted into an Ok result and then turned into a one-event list. Callers apply the environment
 * first, then invoke the returned state function with a starting state. An Error at any step skips
 * the later steps but still passes the state on.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Access
{
	public static partial class CommandModule
	{
    /// <summary>
    /// Takes away employee details access: a check that always passes, then one EmployeeDetailsAccessDisabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> disableEmployeeDetailsAccess<b, a>() =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new DisableEmployeeDetailsAccessCheckThenExecute<b, a>(CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new DisableEmployeeDetailsAccessCheckReader<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new DisableEmployeeDetailsAccessCheckState<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

		internal sealed partial class DisableEmployeeDetailsAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
		{
			/// <summary>
			/// Runs after a successful check and builds its chain from the inside out: a time
			/// reader, that reader wrapped as a command execution, then an events reader that takes
			/// the time reader. The chain is applied to the environment captured when
			/// DisableEmployeeDetailsAccessCheckThenExecute created this continuation. The unit
			/// argument is not read; invoking this method at all is the signal that the check
			/// passed.
			/// </summary>
			public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit unitVar)
			{
				Reader<CommandExecutionEnvironment<a>, DateTimeOffset> now =
					new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(DisableEmployeeDetailsAccessNow<a>.bgx);
				// The time reader is lifted into a CommandExecution so that it has the same
				// reader-of-state shape as the other steps.
				CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset> time =
					new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset>(
						new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(
							new DisableEmployeeDetailsAccessNowReader<b, a>(now)));
				// Unwraps the inner reader because the EmployeeDetailsAccessDisabledReader
				// constructor takes a bare Reader rather than a CommandExecution.
				Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader = time.CommandExecution;
				CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> events =
					new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
						new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
							new EmployeeDetailsAccessDisabledReader<b, a>(timeReader)));
				Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> reader = events.CommandExecution;
				// Only the reader layer runs here. The returned state computation is not invoked,
				// so DisableEmployeeDetailsAccessBindEventsState applies the state to it
				// afterwards.
				return reader.Reader.Invoke(environment);
			}
		}

		/// <summary>
		/// Holds a fixed result and returns it with the incoming state unchanged.
		/// DisableEmployeeDetailsAccessBindEventsState uses it to carry a failed check's error
		/// forward under the list-of-events result type.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessCheckErrorState<b> : FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpResult<FSharpList<Event>, ExecutionError> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessCheckErrorState(FSharpResult<FSharpList<Event>, ExecutionError> a)
			{
				this.a = a;
			}

			public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b> Invoke(b s)
			{
				return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>,GarteNex.T.Access.CommandModule.ExecutionError>, b>(a, s);
			}
		}

		/// <summary>
		/// Binds the check to the continuation inside the state layer. It runs the check with the
		/// incoming state, then either stops with the check's error or runs the continuation's
		/// computation. In both cases the next step receives the state that the check returned.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessBindEventsState<b> : FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>
		{
			/// <summary>
			/// Continuation that produces the event computation; it is invoked only when the check
			/// result is Ok.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> famb;

			/// <summary>
			/// The check's state computation, already applied to the environment.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public MState<b, FSharpResult<Unit, ExecutionError>> ma;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessBindEventsState(
				FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> famb,
				MState<b, FSharpResult<Unit, ExecutionError>> ma
			)
			{
				this.famb = famb;
				this.ma = ma;
			}

			public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b> Invoke(b s)
			{
				// The check must run first because its output state becomes the input of whatever
				// runs next. For example, a starting state s0 passed here turns into s1 from the
				// check, and s1, not s0, goes to the following step.
				ValueTuple<FSharpResult<Unit, ExecutionError>, b> valueTuple = ma.State.Invoke(s);
				b item = valueTuple.Item2;
				FSharpResult<Unit, ExecutionError> item2 = valueTuple.Item1;
				MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> mState;
				// An Error stops the chain here: the continuation is never invoked, so no time is
				// read and no events are built. The error is re-wrapped because the result type
				// changes from unit to a list of events.
				if (item2.IsError)
				{
					ExecutionError errorValue = item2.ErrorValue;
					FSharpResult<FSharpList<Event>, ExecutionError> a = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(errorValue);
					mState = new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new DisableEmployeeDetailsAccessCheckErrorState<b>(a));
				}
				else
				{
					// The continuation receives the check's unit value and does not read it.
					mState = famb.Invoke(item2.ResultValue);
				}
				MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> mState2 = mState;
				// Both branches run with the check's output state, which keeps the state threaded
				// in a single order.
				return mState2.State.Invoke(item);
			}
		}

		/// <summary>
		/// Reader step of disableEmployeeDetailsAccess. Given the environment, it applies the check
		/// reader and pairs the resulting state computation with a continuation that holds the same
		/// environment. It returns a new state computation without running either part.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessCheckThenExecute<b, a> :
			FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
		{
			/// <summary>
			/// Passed on unchanged to the continuation.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public CommandExecution.Builder builder;

			/// <summary>
			/// In disableEmployeeDetailsAccess this is a DisableEmployeeDetailsAccessCheckReader
			/// that returns a fixed Ok computation.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>> reader;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessCheckThenExecute(CommandExecution.Builder builder,
				Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>> reader)
			{
				this.builder = builder;
				this.reader = reader;
			}

			public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(
				CommandExecutionEnvironment<a> environment)
			{
				// The continuation captures this environment, so the time and event readers it
				// builds later see the same environment as the check.
				FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> famb = new DisableEmployeeDetailsAccessContinuation<b, a>(builder, environment);
				MState<b, FSharpResult<Unit, ExecutionError>> ma = reader.Reader.Invoke(environment);
				// The returned computation does nothing until its State function is invoked with a
				// starting state.
				return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new DisableEmployeeDetailsAccessBindEventsState<b>(famb, ma));
			}
		}

		/// <summary>
		/// Check state computation that returns its stored result with the incoming state
		/// untouched. In disableEmployeeDetailsAccess the stored result is Ok holding a null unit,
		/// so the check passes for every state value.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessCheckState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, ExecutionError>, b>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpResult<Unit, ExecutionError> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessCheckState(FSharpResult<Unit, ExecutionError> a)
			{
				this.a = a;
			}

			public override ValueTuple<FSharpResult<Unit, ExecutionError>, b> Invoke(b s)
			{
				return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,GarteNex.T.Access.CommandModule.ExecutionError>, b>(a,s);
			}
		}

		/// <summary>
		/// Reader that disregards the environment and returns a stored state computation. It lifts
		/// the fixed check into the reader layer.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessCheckReader<b, T1> : FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, ExecutionError>>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public MState<b, FSharpResult<Unit, ExecutionError>> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessCheckReader(MState<b, FSharpResult<Unit, ExecutionError>> a)
			{
				this.a = a;
			}

			public override MState<b, FSharpResult<Unit, ExecutionError>> Invoke(
				CommandExecutionEnvironment<T1> _arg1)
			{
				// The same instance is returned on every call, whatever the environment.
				return a;
			}
		}

		/// <summary>
		/// Has the same shape as DisableEmployeeDetailsAccessCheckState: a constant unit result
		/// returned with the unchanged state.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessReturnUnitState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, ExecutionError>, b>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpResult<Unit, ExecutionError> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessReturnUnitState(FSharpResult<Unit, ExecutionError> a)
			{
				this.a = a;
			}

			public override ValueTuple<FSharpResult<Unit, ExecutionError>, b> Invoke(b s)
			{
				return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,GarteNex.T.Access.CommandModule.ExecutionError>, b>(a,s);
			}
		}

		/// <summary>
		/// Reader-layer counterpart to DisableEmployeeDetailsAccessReturnUnitState; it wraps a
		/// stored computation that does not depend on the environment.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessReturnUnitReader<b, T1> : FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, ExecutionError>>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public MState<b, FSharpResult<Unit, ExecutionError>> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessReturnUnitReader(MState<b, FSharpResult<Unit, ExecutionError>> a)
			{
				this.a = a;
			}

			/// <summary>
			/// Same as DisableEmployeeDetailsAccessCheckReader: the environment is not consulted, so the stored computation is returned
			/// for any environment.
			/// </summary>
			public override MState<b, FSharpResult<Unit, ExecutionError>> Invoke(
				CommandExecutionEnvironment<T1> _arg1)
			{
				return a;
			}
		}

		/// <summary>
		/// Another constant unit-result state computation; the incoming state is returned as is.
		/// </summary>
		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessEmptyUnitState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, ExecutionError>, b>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpResult<Unit, ExecutionError> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessEmptyUnitState(FSharpResult<Unit, ExecutionError> a)
			{
				this.a = a;
			}

			public override ValueTuple<FSharpResult<Unit, ExecutionError>, b> Invoke(b s)
			{
				return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,GarteNex.T.Access.CommandModule.ExecutionError>, b>(a,s);
			}
		}

		[Serializable]
		internal sealed class DisableEmployeeDetailsAccessEmptyUnitReader<b, T1> : FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, ExecutionError>>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public MState<b, FSharpResult<Unit, ExecutionError>> a;

			[DebuggerNonUserCode]
			internal DisableEmployeeDetailsAccessEmptyUnitReader(MState<b, FSharpResult<Unit, ExecutionError>> a)
			{
				this.a = a;
			}

			/// <summary>
			/// Same as DisableEmployeeDetailsAccessCheckReader and DisableEmployeeDetailsAccessReturnUnitReader: the result does not depend on the environment.
			/// </summary>
			public override MState<b, FSharpResult<Unit, ExecutionError>> Invoke(
				CommandExecutionEnvironment<T1> _arg1)
			{
				return a;
			}
		}

		/// <summary>
		/// Reader function that yields the environment's Now. bha holds one shared instance for
		/// each closed type argument, which works because the class has no instance fields.
		/// </summary>
		[Serializable]
		internal sealed class EnableMessagingSessionsAccessNow<a> : FSharpFunc<CommandExecutionEnvironment<a>, DateTimeOffset>
		{
			internal static readonly EnableMessagingSessionsAccessNow<a> bha = new EnableMessagingSessionsAccessNow<a>();

			[DebuggerNonUserCode]
			internal EnableMessagingSessionsAccessNow()
			{
			}

			public override DateTimeOffset Invoke(CommandExecutionEnvironment<a> commandExecutionEnvironment)
			{
				return commandExecutionEnvironment.Now;
			}
		}

		/// <summary>
		/// Constant state computation for the time result: it returns the stored result and passes
		/// the state through.
		/// </summary>
		[Serializable]
		internal sealed class EnableMessagingSessionsAccessNowState<b> : FSharpFunc<b, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public FSharpResult<DateTimeOffset, ExecutionError> a;

			[DebuggerNonUserCode]
			internal EnableMessagingSessionsAccessNowState(FSharpResult<DateTimeOffset, ExecutionError> a)
			{
				this.a = a;
			}

			public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b> Invoke(b s)
			{
				return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset,GarteNex.T.Access.CommandModule.ExecutionError>, b>(a, s);
			}
		}

		/// <summary>
		/// Lifts a plain time reader into reader-of-state form. The time is read when the
		/// environment is applied, not when the state function runs later.
		/// </summary>
		[Serializable]
		internal sealed class EnableMessagingSessionsAccessNowReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>
		{
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public Reader<CommandExecutionEnvironment<a>, DateTimeOffset> ma;

			[DebuggerNonUserCode]
			internal EnableMessagingSessionsAccessNowReader(Reader<CommandExecutionEnvironment<a>, DateTimeOffset> ma)
			{
				this.ma = ma;
			}

			public override MState<b, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(
				CommandExecutionEnvironment<a> environment)
			{
				// The timestamp is fixed at this point. If the environment's Now is 10:00,
				// invoking the resulting state computation later, or twice, still gives 10:00 both
				// times.
				DateTimeOffset a = ma.Reader.Invoke(environment);
				// Reading Now has no failure path here, so this step always produces Ok.
				FSharpResult<DateTimeOffset, ExecutionError> computation_ = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(a);
				return new MState<b, FSharpResult<DateTimeOffset, ExecutionError>>(new EnableMessagingSessionsAccessNowState<b>(computation_));
			}
		}

		/// <summary>
		/// Turns the time computation into the events result. It runs the time step with the
		/// incoming state, then either builds a single-event list or forwards the error.
		/// </summary>
		[Serializable]
		internal sealed class MessagingSessionsAccessEnabledState<b> : FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>>
		{
			/// <summary>
			/// The command's SendSms value is copied onto the event.
			/// </summary>
			public EnableMessagingSessionsAccessCommand command;

			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public MState<b, FSharpResult<DateTimeOffset, ExecutionError>> state;

			[DebuggerNonUserCode]
			internal MessagingSessionsAccessEnabledState(EnableMessagingSessionsAccessCommand command, MState<b, FSharpResult<DateTimeOffset, ExecutionError>> state)
			{
				this.command = command;
				this.state = state;
			}

			public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b> Invoke(b s)
			{
				// The time step runs first. Its output state, item, is returned together with the
				// events, so state threading is preserved.
				ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b> valueTuple = state.State.Invoke(s);
				b item = valueTuple.Item2;
				FSharpResult<DateTimeOffset, ExecutionError> item2 = valueTuple.Item1;
				FSharpResult<FSharpList<Event>, ExecutionError> a;
				// On Error no event is built, and the same ExecutionError is re-wrapped for the
				// list-of-events result type.
				if (item2.IsError)
				{
					ExecutionError errorValue = item2.ErrorValue;
					a = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(errorValue);
				}
				else
				{
					DateTimeOffset resultValue = item2.ResultValue;
					DateTimeOffset time = resultValue;
					DateTimeOffset item3 = time;
					// Builds a one-element list by consing onto Empty. The event carries
					// command.SendSms and the time from the time step.
					a = FSharpResult< 
						FSharpList<Event>, ExecutionError>.NewOk(
						FSharpList<Event>.Cons(
						Event.NewMessagingSessionsAccessEnabled(new MessagingSessionsAccessEnabledEvent(command.SendSms, item3)), 
						FSharpList<Event>.Empty
					));
				}
				return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>,GarteNex.T.Access.CommandModule.ExecutionError>, b>(a, item);
			}
		}

		/// <summary>
		/// Keeps the command beside the time reader so the event can be built without reading the
		/// environment again.
		/// </summary>
		[Serializable]
		internal sealed class MessagingSessionsAccessEnabledReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
		{
			public EnableMessagingSessionsAccessCommand command;

			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> ma;

			[DebuggerNonUserCode]
			internal MessagingSessionsAccessEnabledReader(EnableMessagingSessionsAccessCommand command,
				Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> ma)
			{
				this.command = command;
				this.ma = ma;
			}

			/// <summary>
			/// The environment is applied to the time reader first. The command is carried into MessagingSessionsAccessEnabledState
			/// so the AccessId is read only when the state computation runs.
			/// </summary>
			public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(
				CommandExecutionEnvironment<a> environment)
			{
				MState<b, FSharpResult<DateTimeOffset, ExecutionError>> state = ma.Reader.Invoke(environment);
				// The command's SendSms member is read only when the returned state function is
				// invoked, not during this reader step.
				return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new MessagingSessionsAccessEnabledState<b>(command, state));
			}
		}

		[Serializable]
		internal sealed partial class EnableMessagingSessionsAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>
		{
			/// <summary>
			/// Command handed on to the messaging sessions event step.
			/// </summary>
			public EnableMessagingSessionsAccessCommand command;

			/// <summary>
			/// Stores the builder argument under the field name bhb.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public CommandExecution.Builder bhb;

			/// <summary>
			/// Environment stored together with the command and builder, so each instance is tied
			/// to a single environment.
			/// </summary>
			[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
			public CommandExecutionEnvironment<a> environment;

			[DebuggerNonUserCode]
			internal EnableMessagingSessionsAccessContinuation(EnableMessagingSessionsAccessCommand command,
				CommandExecution.Builder builder,
				CommandExecutionEnvironment<a> environment)
			{
				this.command = command;
				bhb = builder;
				this.environment = environment;
			}
		}
	}
}
