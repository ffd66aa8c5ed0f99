/*
 * Builds the disable-messaging-sessions-access and enable-operator-directions-access command
 * executions from small F# function objects nested in three layers. The outer layer is a Reader
 * over CommandExecutionEnvironment, the middle layer is an MState that threads a state value of
 * type b, and the inner layer is an FSharpResult holding either an event list or an
 * ExecutionError. disableMessagingSessionsAccess only assembles these objects; nothing runs until
 * the outer reader gets an environment and the MState it returns gets a state. At that point
 * BindUnitToEventsState runs the access check and passes the check's output state to the
 * continuation only when the check returned Ok; otherwise it copies the error across. The
 * constant-result classes return their stored result and pass the state through unchanged.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

// This class is an F# module. See https://learn.microsoft.com/en-us/dotnet/fsharp/language-reference/modules.
namespace GarteNex.T.Access {
  public static partial class CommandModule {
    /// <summary>
    /// Takes away messaging sessions access: a check that always passes, then one MessagingSessionsAccessDisabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> disableMessagingSessionsAccess<b, a>() =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new BindAccessCheckReader<b, a>(CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new ConstantUnitReaderDirections<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new ConstantUnitStateDirections<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

    internal sealed partial class DisableMessagingSessionsAccessContinuation<b, a> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> {
      /// <summary>
      /// Runs after the access check has returned Ok; the Unit argument carries no data. It builds
      /// a reader of a DateTimeOffset from the environment and lifts it into a CommandExecution
      /// whose MState carries the time as a result. It then wraps that reader in
      /// DisabledEventsReader to turn the time into the event list. Finally it applies the result
      /// to the environment captured when this continuation was created, so the MState it returns
      /// has not yet consumed any state.
      /// </summary>
      public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(Microsoft.FSharp.Core.Unit c) {
        GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> tup11;
        GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, Microsoft.FSharp.Collections.FSharpList<Event>> tup10;
        GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> nowReader;
        GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, System.DateTimeOffset> nowExecution;
        GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> nowState;
        // A reader that maps the environment to a DateTimeOffset; at this layer it has no error
        // case and no access to the state.
        nowReader = new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset>((Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset>)CommandModule.GetNowMessaging<a>.Instance);
        // Lifts the plain time reader into the Reader-of-MState shape so it can be chained with
        // steps that carry state and errors.
        nowExecution = new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, System.DateTimeOffset>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>>((Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>>)new CommandModule.LiftTimeReaderMessaging<b, a>(nowReader)));
        // Takes the bare reader out of the CommandExecution wrapper, because
        // DisabledEventsReader's constructor takes the reader and not the wrapper.
        nowState = nowExecution.CommandExecution;
        // Wraps the time reader so that, for each environment, its result is turned into the
        // FSharpList<Event> that this command returns.
        tup10 = new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, Microsoft.FSharp.Collections.FSharpList<Event>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>((Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>)new CommandModule.DisabledEventsReader<b, a>(nowState)));
        tup11 = tup10.CommandExecution;
        // Applying the reader to the captured environment yields an MState; the state value is
        // used only when the caller runs that MState.
        return tup11.Reader.Invoke(environment);
      }
    }
    /// <summary>
    /// A state step that returns its stored event-list result and passes the incoming state
    /// straight out. BindUnitToEventsState uses it after a failed check to carry the error forward
    /// without touching the state.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantEventsStateDirections<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>> {
      /// <summary>
      /// Set once in the constructor and returned on every Invoke.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> result;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantEventsStateDirections(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> result) {
        this.result = result;
      }
      /// <summary>
      /// Worked example: with result Error e, Invoke(s) returns (Error e, s), so the state comes
      /// out exactly as it went in.
      /// </summary>
      public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(b s) {
        return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>(this.result, s);
      }
    }
    /// <summary>
    /// A bind for the state layer. It runs the Unit-producing step ma first; on Ok it runs the step
    /// that famb returns, and on Error it builds a constant step holding that error. In both
    /// branches the second step receives the state that ma produced, not the original state, so any
    /// state change made by the check is kept.
    /// </summary>
    [System.Serializable]
    internal sealed class BindUnitToEventsState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>> {
      /// <summary>
      /// The continuation that builds the event step from the check's Unit value; it is invoked
      /// only on the Ok path.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb;
      /// <summary>
      /// The check step, which runs first on the incoming state.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindUnitToEventsState(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma) {
        this.famb = famb;
        this.ma = ma;
      }
      public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(b s) {
        System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> tup12;
        b s_;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> item3c;
        GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> bind1c;
        // ma must run first, because its output state s_ is the state the follow-up step has to
        // see.
        tup12 = this.ma.State.Invoke(s);
        s_ = tup12.Item2;
        item3c = tup12.Item1;
        // Tag 1 is FSharpResult's Error case and 0 is its Ok case.
        if (item3c.Tag == 1)
        {
          CommandModule.ExecutionError item2c;
          Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> bind2c;
          item2c = item3c.ErrorValue;
          // The ExecutionError is re-wrapped because the Ok type changes from Unit to the event
          // list; the error value itself is unchanged.
          bind2c = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewError(item2c);
          // Wrapping the error in a constant step lets both branches finish with the same single
          // State.Invoke(s_) call.
          bind1c = new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>((Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>)new CommandModule.ConstantEventsStateDirections<b>(bind2c));
        }
        else
        {
          // famb is never called when the check fails, so in that case no time lookup or event
          // building takes place.
          bind1c = this.famb.Invoke(item3c.ResultValue);
        }
        // Trace: ma yields (Ok (), s1), famb gives step m2, and m2.State.Invoke(s1) yields (Ok
        // events, s2), which is returned unchanged.
        return bind1c.State.Invoke(s_);
      }
    }
    /// <summary>
    /// A bind for the reader layer. Given an environment, it evaluates the access-check reader into
    /// an MState and pairs it with a continuation holding that same environment, so both the check
    /// and the event building see one environment.
    /// </summary>
    [System.Serializable]
    internal sealed class BindAccessCheckReader<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> {
      /// <summary>
      /// Not used here directly; it is passed on to the continuation.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.CommandExecution.Builder builder;
      /// <summary>
      /// The reader for the access check. In disableMessagingSessionsAccess it is a
      /// ConstantUnitReaderDirections whose MState always yields Ok () and leaves the state as it
      /// is.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> reader;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindAccessCheckReader(GarteNex.Platform.Domain.CommandExecution.Builder c, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> reader) {
        this.builder = c;
        this.reader = reader;
      }
      public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment) {
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> bind5b;
        GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> bind5c;
        // The continuation is created before the check is evaluated, but BindUnitToEventsState
        // invokes it only after a successful check.
        bind5b = new CommandModule.DisableMessagingSessionsAccessContinuation<b, a>(this.builder, environment);
        // Evaluating the reader produces an MState; no state has been consumed at this point.
        bind5c = this.reader.Reader.Invoke(environment);
        // The returned MState delays all state-level work until a state value is supplied.
        return new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>((Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>)new CommandModule.BindUnitToEventsState<b>(bind5b, bind5c));
      }
    }
    /// <summary>
    /// A state step that returns a fixed Unit result and leaves the state unchanged. Built with
    /// Ok(null), where null is F#'s runtime form of (), it is the check in
    /// disableMessagingSessionsAccess that always passes.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantUnitStateDirections<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> result;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantUnitStateDirections(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> result) {
        this.result = result;
      }
      /// <summary>
      /// Worked example: with result Ok (), Invoke(s) returns (Ok (), s).
      /// </summary>
      public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> Invoke(b s) {
        return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>(this.result, s);
      }
    }
    /// <summary>
    /// A reader that ignores the environment and returns its stored MState on every call, lifting a
    /// state-only step into the reader layer.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantUnitReaderDirections<b, T1> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<T1>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> {
      /// <summary>
      /// The same MState object is returned on every call, not a new one each time.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> state;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantUnitReaderDirections(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> state) {
        this.state = state;
      }
      public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> Invoke(GarteNex.Platform.Domain.CommandExecutionEnvironment<T1> _arg1) {
        return this.state;
      }
    }
    /// <summary>
    /// Returns its fixed Unit result and passes the state through unchanged, the same as
    /// ConstantUnitStateDirections.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitStateDirections<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> result;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnUnitStateDirections(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> result) {
        this.result = result;
      }
      /// <summary>
      /// Worked example: with result Error e, Invoke(s) returns (Error e, s); even on error the
      /// state is not changed.
      /// </summary>
      public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> Invoke(b s) {
        return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>(this.result, s);
      }
    }
    /// <summary>
    /// Ignores the environment and returns the same MState instance on every call, the same as
    /// ConstantUnitReaderDirections.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitReaderDirections<b, T1> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<T1>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> state;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnUnitReaderDirections(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> state) {
        this.state = state;
      }
      public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> Invoke(GarteNex.Platform.Domain.CommandExecutionEnvironment<T1> _arg1) {
        return this.state;
      }
    }
    /// <summary>
    /// Projects the environment onto its Now value. It holds no fields, so the one static Instance
    /// can be reused by every caller.
    /// </summary>
    [System.Serializable]
    internal sealed class NowFromEnvironment<a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NowFromEnvironment() { }
      public override System.DateTimeOffset Invoke(GarteNex.Platform.Domain.CommandExecutionEnvironment<a> commandExecutionEnvironment) {
        return commandExecutionEnvironment.Now;
      }
      /// <summary>
      /// Static fields belong to each constructed generic type, so there is one Instance for each
      /// type argument a.
      /// </summary>
      internal static readonly CommandModule.NowFromEnvironment<a> Instance = new CommandModule.NowFromEnvironment<a>();
    }
    /// <summary>
    /// A state step that carries a fixed time result and passes the state through unchanged;
    /// LiftNowReader creates one of these each time it is invoked.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantNowStateDirections<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> result;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantNowStateDirections(Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> result) {
        this.result = result;
      }
      public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b> Invoke(b s) {
        return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>(this.result, s);
      }
    }
    /// <summary>
    /// Lifts a plain time reader into the Reader-of-MState shape. The time is read when the
    /// environment is supplied, not later when the state is threaded, and the result is always Ok,
    /// so this step never produces an Error.
    /// </summary>
    [System.Serializable]
    internal sealed class LiftNowReader<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> {
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> ma;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LiftNowReader(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> ma) {
        this.ma = ma;
      }
      public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> Invoke(GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment) {
        System.DateTimeOffset now;
        Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> ok;
        // The environment is read here, before any state is supplied; reusing the returned MState
        // with different states gives the same time every time.
        now = this.ma.Reader.Invoke(environment);
        ok = Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>.NewOk(now);
        return new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>((Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>>)new CommandModule.ConstantNowStateDirections<b>(ok));
      }
    }
    /// <summary>
    /// Turns the time step's result into the enable event list while threading the state. It runs
    /// the time step on s and keeps that step's output state. On Ok it builds a one-element list
    /// containing OperatorDirectionsAccessEnabled for command.aok at that time; on Error it copies
    /// the error forward.
    /// </summary>
    [System.Serializable]
    internal sealed class EnableEventsState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>> {
      /// <summary>
      /// Its aok value is placed in the event that is built.
      /// </summary>
      public EnableOperatorDirectionsAccessCommand command;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal EnableEventsState(EnableOperatorDirectionsAccessCommand command, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state) {
        this.command = command;
        this.state = state;
      }
      public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(b s) {
        System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b> tup13;
        b s_;
        Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> item3d;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> map2d;
        // Running the time step first supplies both the timestamp and the state to return.
        tup13 = this.state.State.Invoke(s);
        s_ = tup13.Item2;
        item3d = tup13.Item1;
        // On Error no event is built, and the error goes out together with the state from the time
        // step.
        if (item3d.Tag == 1)
        {
          map2d = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewError(item3d.ErrorValue);
        }
        else
        {
          System.DateTimeOffset now;
          System.DateTimeOffset item1d;
          System.DateTimeOffset map1d;
          now = item3d.ResultValue;
          item1d = now;
          map1d = item1d;
          // Trace: Ok t gives Ok [OperatorDirectionsAccessEnabled(aok, t)], exactly one event
          // because it is consed onto Empty.
          map2d = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewOk(FSharpList<Event>.Cons(Event.NewOperatorDirectionsAccessEnabled(new OperatorDirectionsAccessEnabledEvent(command.aok, map1d)), FSharpList<Event>.Empty));
        }
        // The state returned is s_ from the time step, never the incoming s, so any change made by
        // that step is kept.
        return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>(map2d, s_);
      }
    }
    /// <summary>
    /// The reader-level wrapper around EnableEventsState. It evaluates the time reader ma with the
    /// environment to get its MState, then pairs that MState with the command.
    /// </summary>
    [System.Serializable]
    internal sealed class EnableEventsReader<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> {
      public EnableOperatorDirectionsAccessCommand command;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> ma;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal EnableEventsReader(EnableOperatorDirectionsAccessCommand command, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> ma) {
        this.command = command;
        this.ma = ma;
      }
      public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment) {
        GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> now;
        // Only the reader layer runs here; the time step's state part waits until
        // EnableEventsState.Invoke is called.
        now = this.ma.Reader.Invoke(environment);
        return new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>((Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>)new CommandModule.EnableEventsState<b>(this.command, now));
      }
    }
    [System.Serializable]
    internal sealed partial class NowThenEnableContinuation<TState, TEnv> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<TState, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> {
      /// <summary>
      /// The command that supplies the value used to build the enable event.
      /// </summary>
      public EnableOperatorDirectionsAccessCommand command;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.CommandExecution.Builder builder;
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.CommandExecutionEnvironment<TEnv> environment;
      /// <summary>
      /// Stores the command, builder and environment exactly as given, with no null checks.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NowThenEnableContinuation(EnableOperatorDirectionsAccessCommand command, GarteNex.Platform.Domain.CommandExecution.Builder c, GarteNex.Platform.Domain.CommandExecutionEnvironment<TEnv> environment) {
        this.command = command;
        this.builder = c;
        this.environment = environment;
      }
    }
  }
}
