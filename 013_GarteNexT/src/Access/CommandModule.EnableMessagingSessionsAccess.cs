/*
 * Builds the enable-messaging-sessions-access command as nested function objects. A Reader over
 * the command execution environment yields an MState, which is a state transition from TState to a
 * Result paired with the next state. ExecuteCommand runs a preliminary Unit step, which
 * enableMessagingSessionsAccess supplies as a constant Ok, and hands it to BindEventsResult.
 * BindEventsResult stops on an error, or else calls a continuation that reads the environment's
 * time and builds the event list. The constant and lift classes wrap plain values or environment
 * reads into this shape and pass state through untouched, and a parallel set of classes turns a
 * time read into a single MessagingSessionsAccessDisabled event.
 */
namespace GarteNex.T.Access {
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using System.Diagnostics;
  using Platform.Domain;
  using System;
  
  public static partial class CommandModule {
    /// <summary>
    /// Gives messaging sessions access, with or without sending SMS as the command says: a check that always passes, then one MessagingSessionsAccessEnabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> enableMessagingSessionsAccess<b, a>(EnableMessagingSessionsAccessCommand command) =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new ExecuteCommand<b, a>(command, CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitReaderMessaging<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new ConstantUnitResult<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

    internal sealed partial class EnableMessagingSessionsAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> {
      /// <summary>
      /// Runs once the preliminary step has succeeded. It builds a time-reading execution, passes
      /// its Reader with the command to MessagingSessionsAccessEnabledReader, and applies the
      /// result to the environment captured when ExecuteCommand ran, so the time comes from that
      /// same environment.
      /// </summary>
      public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit unit) {
        Reader<CommandExecutionEnvironment<a>, MState<b, 
        FSharpResult<FSharpList<Event>, ExecutionError>>> eventsReader;
        CommandExecution<CommandExecutionEnvironment<a>, 
        b, ExecutionError, FSharpList<Event>> eventsExecution;
        CommandExecution.Builder builder = bhb;
        CommandExecution<CommandExecutionEnvironment<a>, 
        b, ExecutionError, DateTimeOffset> nowExecution;
        // The time source is the static function held by EnableMessagingSessionsAccessNow.
        // Wrapping it in a Reader lets EnableMessagingSessionsAccessNowReader lift it into the
        // state-and-result shape.
        Reader<CommandExecutionEnvironment<a>, DateTimeOffset> nowReader = new Reader<
        CommandExecutionEnvironment<a>, DateTimeOffset>(EnableMessagingSessionsAccessNow<a>.bha);
        nowExecution = new CommandExecution<CommandExecutionEnvironment<a>, 
        b, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<a>, 
        MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(new EnableMessagingSessionsAccessNowReader<b, 
        a>(nowReader)));
        // Only the inner Reader is passed on; the CommandExecution wrapper just gives the lifted
        // time step the common execution type.
        Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, 
        ExecutionError>>> nowStateReader = nowExecution.CommandExecution;
        eventsExecution = new CommandExecution<CommandExecutionEnvironment<a>, 
        b, ExecutionError, FSharpList<Event>>(new Reader<CommandExecutionEnvironment<a>, 
        MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(new MessagingSessionsAccessEnabledReader<b, 
        a>(command, nowStateReader)));
        eventsReader = eventsExecution.CommandExecution;
        // Applying the Reader here yields an MState that has not run yet. State is threaded
        // through it only when BindEventsResult invokes it with the next state.
        return eventsReader.Reader.Invoke(environment);
      }
    }
    /// <summary>
    /// Returns a fixed event-list result paired with the unchanged incoming state. BindEventsResult
    /// uses it to carry an earlier error forward as a finished step.
    /// </summary>
    [Serializable]
    internal sealed class ConstantEventsResult<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, 
    TState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<FSharpList<Event>, ExecutionError> result;
      [DebuggerNonUserCode]
      internal ConstantEventsResult(FSharpResult<FSharpList<Event>, ExecutionError> result) {
        this.result = result;
      }
      public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState state) {
        return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>(this.result, state);
      }
    }
    /// <summary>
    /// Sequences a Unit step with a continuation that produces events, acting as a bind over both
    /// state and Result.
    /// </summary>
    [Serializable]
    internal sealed class BindEventsResult<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, 
    TState>> {
      /// <summary>
      /// Continuation called with the Unit value only when ma succeeds; it returns the MState that
      /// produces the events.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, 
      ExecutionError>>> famb;
      /// <summary>
      /// First step to run. Its state output, not the original state, is the one the continuation
      /// sees.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<TState, FSharpResult<Unit, ExecutionError>> ma;
      [DebuggerNonUserCode]
      internal BindEventsResult(FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, 
      ExecutionError>>> famb, MState<TState, FSharpResult<Unit, ExecutionError>> ma) {
        this.famb = famb;
        this.ma = ma;
      }
      public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState state) {
        // Runs the first step to get its Result and the state it leaves behind.
        ValueTuple<FSharpResult<Unit, ExecutionError>, TState> step = this.ma.State.Invoke(state);
        TState nextState = step.Item2;
        FSharpResult<Unit, ExecutionError> result = step.Item1;
        MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> continuation;
        // For example, if ma maps state s0 to (Error e, s1), the result is (Error e, s1) and famb
        // is never called. The error value is re-wrapped because the Ok type changes from Unit to
        // an event list.
        if (result.IsError) {
          FSharpResult<FSharpList<Event>, ExecutionError> error = FSharpResult<FSharpList<
          Event>, ExecutionError>.NewError(result.ErrorValue);
          continuation = new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new ConstantEventsResult<
          TState>(error));
        } else {
          continuation = famb.Invoke(result.ResultValue);
        }
        // Invoking with nextState rather than the incoming state keeps any change made by the
        // first step. Both branches end here, so they return the same tuple shape.
        return continuation.State.Invoke(nextState);
      }
    }
    /// <summary>
    /// Reader body for the enable command: given an environment, it builds the bound state
    /// transition but does not run it.
    /// </summary>
    [Serializable]
    internal sealed class ExecuteCommand<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, 
    FSharpResult<FSharpList<Event>, ExecutionError>>> {
      public EnableMessagingSessionsAccessCommand command;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CommandExecution.Builder builder;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<Unit, 
      ExecutionError>>> reader;
      [DebuggerNonUserCode]
      internal ExecuteCommand(EnableMessagingSessionsAccessCommand command, 
      CommandExecution.Builder builder, Reader<CommandExecutionEnvironment<TEnvironment>, 
      MState<TState, FSharpResult<Unit, ExecutionError>>> reader) {
        this.command = command;
        this.builder = builder;
        this.reader = reader;
      }
      public override MState<TState, FSharpResult<FSharpList<Event>, 
      ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment) {
        // The continuation captures the command, the builder and this environment, so the later
        // time read uses the same environment as the preliminary step.
        FSharpFunc<Unit, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> continuation = new EnableMessagingSessionsAccessContinuation<
        TState, TEnvironment>(
        command, this.builder, environment);
        // With the Reader passed by enableMessagingSessionsAccess, this yields the constant
        // Ok-Unit step whatever the environment is.
        MState<TState, FSharpResult<Unit, ExecutionError>> state = this.reader.Reader.Invoke(
        environment);
        // Nothing has executed yet; the caller decides when and with which initial state to run
        // the returned MState.
        return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new BindEventsResult<
        TState>(continuation, state));
      }
    }
    /// <summary>
    /// Pairs a fixed Unit result with the unchanged state. Wrapped in Ok, it makes the enable
    /// command's preliminary step succeed without touching state.
    /// </summary>
    [Serializable]
    internal sealed class ConstantUnitResult<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, 
    ExecutionError>, TState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<Unit, ExecutionError> result;
      [DebuggerNonUserCode]
      internal ConstantUnitResult(FSharpResult<Unit, ExecutionError> result) {
        this.result = result;
      }
      public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state) {
        return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(this.result, state);
      }
    }
    /// <summary>
    /// Reader that ignores its environment and returns the same prebuilt MState on every call.
    /// </summary>
    [Serializable]
    internal sealed class ConstantUnitReaderMessaging<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, 
    FSharpResult<Unit, ExecutionError>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<TState, FSharpResult<Unit, ExecutionError>> state;
      [DebuggerNonUserCode]
      internal ConstantUnitReaderMessaging(MState<TState, FSharpResult<Unit, ExecutionError>> state) {
        this.state = state;
      }
      public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1) {
        return this.state;
      }
    }
    /// <summary>
    /// Behaves like ConstantUnitResult: the fixed result is returned with the state passed through.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitResult<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<Unit, 
    ExecutionError>, TState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<Unit, ExecutionError> result;
      [DebuggerNonUserCode]
      internal ReturnUnitResult(FSharpResult<Unit, ExecutionError> result) {
        this.result = result;
      }
      public override ValueTuple<FSharpResult<Unit, ExecutionError>, TState> Invoke(TState state) {
        return new ValueTuple<FSharpResult<Unit, ExecutionError>, TState>(this.result, state);
      }
    }
    /// <summary>
    /// Behaves like ConstantUnitReaderMessaging: the environment argument is ignored.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitReaderMessaging<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, 
    MState<TState, FSharpResult<Unit, ExecutionError>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<TState, FSharpResult<Unit, ExecutionError>> state;
      [DebuggerNonUserCode]
      internal ReturnUnitReaderMessaging(MState<TState, FSharpResult<Unit, ExecutionError>> state) {
        this.state = state;
      }
      public override MState<TState, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> _arg1) {
        return this.state;
      }
    }
    /// <summary>
    /// Reads the clock value carried by the environment, so any event built from it gets the
    /// environment's time.
    /// </summary>
    [Serializable]
    internal sealed class GetNowMessaging<TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, 
    DateTimeOffset> {
      [DebuggerNonUserCode]
      internal GetNowMessaging() {}
      public override DateTimeOffset Invoke(CommandExecutionEnvironment<TEnvironment> commandExecutionEnvironment) {
        return commandExecutionEnvironment.Now;
      }
      /// <summary>
      /// The class holds no fields, so one shared instance per environment type is enough.
      /// </summary>
      internal static readonly GetNowMessaging<TEnvironment> Instance = new GetNowMessaging<TEnvironment>();
    }
    /// <summary>
    /// Returns an already-read time result with the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ConstantTimeResult<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<DateTimeOffset, 
    ExecutionError>, TState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpResult<DateTimeOffset, ExecutionError> result;
      [DebuggerNonUserCode]
      internal ConstantTimeResult(FSharpResult<DateTimeOffset, ExecutionError> result) {
        this.result = result;
      }
      public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, TState> Invoke(TState state) {
        return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, 
        TState>(this.result, state);
      }
    }
    /// <summary>
    /// Lifts a plain environment-to-time Reader into the execution shape. This step has no failure
    /// branch, so the time is always wrapped in Ok.
    /// </summary>
    [Serializable]
    internal sealed class LiftTimeReaderMessaging<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, 
    MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> ma;
      [DebuggerNonUserCode]
      internal LiftTimeReaderMessaging(Reader<CommandExecutionEnvironment<TEnvironment>, DateTimeOffset> ma) {
        this.ma = ma;
      }
      public override MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment) {
        // The time is read when the Reader is applied to the environment, not when the resulting
        // MState runs. For example, running the returned MState twice yields the same timestamp
        // both times.
        DateTimeOffset now = this.ma.Reader.Invoke(environment);
        FSharpResult<DateTimeOffset, ExecutionError> result = FSharpResult<
        DateTimeOffset, ExecutionError>.NewOk(now);
        return new MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>(new ConstantTimeResult<
        TState>(result));
      }
    }
    /// <summary>
    /// Turns a time step into the disabled-access event list while keeping the step's state output.
    /// </summary>
    [Serializable]
    internal sealed class DisabledEventsState<TState> : FSharpFunc<TState, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state;
      [DebuggerNonUserCode]
      internal DisabledEventsState(MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state) {
        this.state = state;
      }
      public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, TState> Invoke(TState currentState) {
        ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, 
        TState> step = state.State.Invoke(currentState);
        TState nextState = step.Item2;
        FSharpResult<DateTimeOffset, ExecutionError> now = step.Item1;
        FSharpResult<FSharpList<Event>, ExecutionError> events;
        // An error from the time step passes through with the same ExecutionError, and no event is
        // created.
        if (now.IsError) {
          events = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(now.ErrorValue);
        } else {
          DateTimeOffset timestamp = now.ResultValue;
          // On success the list has exactly one element: for time t the result is Ok of
          // [MessagingSessionsAccessDisabled(t)], built by consing onto the empty list.
          events = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(FSharpList<
          Event>.Cons(Event.NewMessagingSessionsAccessDisabled(new MessagingSessionsAccessDisabledEvent(timestamp)), 
          FSharpList<Event>.Empty));
        }
        return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, 
        TState>(events, nextState);
      }
    }
    /// <summary>
    /// Reader counterpart of DisabledEventsState. It applies the time Reader to the environment,
    /// then wraps the resulting MState so the event is built when state is threaded through.
    /// </summary>
    [Serializable]
    internal sealed class DisabledEventsReader<TState, TEnvironment> : FSharpFunc<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<CommandExecutionEnvironment<TEnvironment>, MState<TState, FSharpResult<
      DateTimeOffset, ExecutionError>>> ma;
      [DebuggerNonUserCode]
      internal DisabledEventsReader(Reader<CommandExecutionEnvironment<TEnvironment>, 
      MState<TState, FSharpResult<DateTimeOffset, ExecutionError>>> ma) {
        this.ma = ma;
      }
      public override MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<TEnvironment> environment) {
        MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> state = this.ma.Reader.Invoke(
        environment);
        return new MState<TState, FSharpResult<FSharpList<Event>, ExecutionError>>(new DisabledEventsState<
        TState>(state));
      }
    }
    [Serializable]
    internal sealed partial class DisableMessagingSessionsAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<
    FSharpList<Event>, ExecutionError>>> {
      /// <summary>
      /// Builder stored alongside the environment for use by the continuation.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CommandExecution.Builder bhe;
      /// <summary>
      /// Environment captured when the continuation is created, so later steps read from it instead
      /// of receiving a new one.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public CommandExecutionEnvironment<a> environment;
      [DebuggerNonUserCode]
      internal DisableMessagingSessionsAccessContinuation(CommandExecution.Builder builder, CommandExecutionEnvironment<
      a> environment) {
        this.bhe = builder;
        this.environment = environment;
      }
    }
  }
}
