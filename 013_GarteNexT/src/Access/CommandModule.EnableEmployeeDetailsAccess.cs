/*
 * Builds employee-details-access commands as two-stage steps: applying the command environment
 * yields a state step, and running that step with a state value of type b yields a Result plus the
 * state to pass on. For enabling, a check step with a fixed Ok result runs first.
 * EnableEmployeeDetailsAccessBindEventsState then runs the event-building continuation only on Ok,
 * or carries the Error forward without producing events. For disabling, the time is read from the
 * environment, wrapped as Ok, and turned into a one-event list. The environment is always applied
 * before any state is supplied, and the fixed-result steps here hand the state back unchanged.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

using GarteNex.Platform.Domain;
namespace GarteNex.T.Access;

public static partial class CommandModule {
    /// <summary>
    /// Gives employee details access reaching as far as the command says: a check that always passes, then one EmployeeDetailsAccessUpdated event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> enableEmployeeDetailsAccess<b, a>(EnableEmployeeDetailsAccessCommand command) =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new EnableEmployeeDetailsAccessCheckThenExecute<b, a>(command, CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new EnableEmployeeDetailsAccessCheckReader<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new EnableEmployeeDetailsAccessCheckState<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

  internal sealed partial class EnableEmployeeDetailsAccessContinuation<b, a> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The unit argument carries no data. In EnableEmployeeDetailsAccessCheckThenExecute this closure is handed to EnableEmployeeDetailsAccessBindEventsState as famb, so it runs
    /// only after the earlier step succeeded.
    /// </summary>
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(
        Microsoft.FSharp.Core.Unit c)
    {
      // Only wraps a function as a Reader over the environment; nothing is read from the
      // environment on this line.
      GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> readNow =
        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset>(CommandModule.EnvironmentNowReader<a>.bgu);
      // The time is wrapped as a full command execution so that EmployeeDetailsAccessUpdatedReader
      // can consume it in the same environment-then-state shape as the other steps.
      GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, System.DateTimeOffset> now =
        new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, System.DateTimeOffset>(
          new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>>(
            new CommandModule.NowAsOkReader<b, a>(readNow)));
      // The events come from EmployeeDetailsAccessUpdatedReader, fed with the command this
      // continuation captured and the time step above.
      GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, Microsoft.FSharp.Collections.FSharpList<Event>> execution =
        new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, Microsoft.FSharp.Collections.FSharpList<Event>>(
          new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>(
            new CommandModule.EmployeeDetailsAccessUpdatedReader<b, a>(command, now.CommandExecution)));
      // This line is reached only when famb is called, and
      // EnableEmployeeDetailsAccessBindEventsState calls it only after an Ok check, so an Error
      // never reaches the time or event steps; the captured environment is applied here.
      return execution.CommandExecution.Reader.Invoke(environment);
    }
  }

  /// <summary>
  /// A state step with a fixed result of the event-list type;
  /// EnableEmployeeDetailsAccessBindEventsState uses it to carry a failed check's error onward
  /// without producing events.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessCheckErrorState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>
  {
    /// <summary>
    /// The fixed result; on the path that builds this class it is always an Error copied from the
    /// check.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // The incoming state is returned as is, so after a failed check the caller keeps exactly the
      // state the check left.
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessCheckErrorState(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Sequences two state steps: the result of ma decides whether the step built by famb runs, and
  /// the state ma returns is the state that step starts from.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessBindEventsState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>
  {
    /// <summary>
    /// Builds the second step; it is called at most once per Invoke and only with an Ok value.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb;
    /// <summary>
    /// The first step, whose Unit result gates famb.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma;

    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessBindEventsState(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma)
    {
      this.famb = famb;
      this.ma = ma;
    }

    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // ma must run first, because its result picks the branch and its Item2 is the state for the
      // next step; with the check holding Ok(null) and state s0, this gives (Ok, s0).
      System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> valueTuple =
        ma.State.Invoke(s);
      b item = valueTuple.Item2;
      Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a = valueTuple.Item1;
      GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> a1;
      // In F# Result, Tag 1 is Error and Tag 0 is Ok, so every non-Error result goes on to famb.
      if (a.Tag != 1) {
        // ResultValue here is Unit, which F# represents as null, so famb receives no real data.
        a1 = famb.Invoke(a.ResultValue);
      } else {
        // Only the ExecutionError is kept; the Unit side of the check has no counterpart on the
        // event side.
        CommandModule.ExecutionError errorValue = a.ErrorValue;
        // The same error is retyped from a Unit result to an event-list result, so the caller sees
        // the check's error unchanged and no events.
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a2 =
          Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewError(
            errorValue);
        // Wrapping the error in a fixed-result step lets both branches be finished the same way
        // below.
        a1 = new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>(
            new CommandModule.EnableEmployeeDetailsAccessCheckErrorState<b>(a2));
      }
      // The chosen step runs with item, the state ma returned, rather than the original s, so any
      // state change made by the check carries forward.
      return a1.State.Invoke(item);
    }
  }

  /// <summary>
  /// Builds the step for EnableEmployeeDetailsAccessCommand: the reader's step first, then the
  /// continuation held by EnableEmployeeDetailsAccessContinuation.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessCheckThenExecute<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// Kept so the continuation built on each Invoke can shape the events from it.
    /// </summary>
    public EnableEmployeeDetailsAccessCommand command;
    /// <summary>
    /// Only passed unchanged to each new continuation; this class does not use it otherwise.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.CommandExecution.Builder builder;
    /// <summary>
    /// The check step; in enableEmployeeDetailsAccess it always returns the same MState holding
    /// Ok(null).
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> reader;
    /// <summary>
    /// A new continuation is built for each environment, so two environments give two independent
    /// chains sharing only the command, builder and reader.
    /// </summary>
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      // EnableEmployeeDetailsAccessContinuation keeps the command, builder and environment so it can assemble the rest of the command
      // later. Nothing is evaluated through famb until EnableEmployeeDetailsAccessBindEventsState calls it.
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb =
        new CommandModule.EnableEmployeeDetailsAccessContinuation<b, a>(command, builder, environment);
      // ma is obtained from the reader as soon as the environment arrives. famb is only built
      // above. EnableEmployeeDetailsAccessBindEventsState invokes famb after ma's state step has produced an Ok.
      GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma =
        reader.Reader.Invoke(environment);
      // No state step runs here; nothing is checked or emitted until the caller runs the returned
      // MState's State with a state value.
      return
        new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>(
            new CommandModule.EnableEmployeeDetailsAccessBindEventsState<b>(famb, ma));
    }

    /// <summary>
    /// Stores the three values as given, with no null checks.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessCheckThenExecute(EnableEmployeeDetailsAccessCommand command, GarteNex.Platform.Domain.CommandExecution.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> reader)
    {
      this.command = command;
      this.builder = builder;
      this.reader = reader;
    }
  }

  /// <summary>
  /// A state step that always returns one stored Unit result; enableEmployeeDetailsAccess stores
  /// Ok(null), which is why that check never fails.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessCheckState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>>
  {
    /// <summary>
    /// The result returned on every call, whatever the state.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // The state is returned untouched, so the check neither reads nor changes it.
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessCheckState(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// A reader that ignores the environment; T1 only has to match the environment's type argument.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessCheckReader<b, T1> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<T1>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The step handed back for any environment.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<T1> _arg1)
    {
      // The same stored MState object is returned on every call, whatever _arg1 holds.
      return a;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessCheckReader(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Same shape as EnableEmployeeDetailsAccessCheckState: one stored Unit result paired with the
  /// incoming state.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessReturnUnitState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>>
  {
    /// <summary>
    /// The result returned on every call.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // The state passes through unchanged.
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessReturnUnitState(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Like EnableEmployeeDetailsAccessCheckReader, this ignores the environment and returns its
  /// stored step.
  /// </summary>
  [System.Serializable]
  internal sealed class EnableEmployeeDetailsAccessReturnUnitReader<b, T1> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<T1>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The step returned for any environment.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<T1> _arg1)
    {
      return a;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal EnableEmployeeDetailsAccessReturnUnitReader(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Reads the current time from the command environment; one shared instance per type argument is
  /// kept in bgx.
  /// </summary>
  [System.Serializable]
  internal sealed class DisableEmployeeDetailsAccessNow<a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset>
  {
    /// <summary>
    /// Set once by the static constructor; because the class is generic, each type argument a gets
    /// its own instance.
    /// </summary>
    internal static readonly CommandModule.DisableEmployeeDetailsAccessNow<a> bgx;
    public override System.DateTimeOffset Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> commandExecutionEnvironment)
    {
      // The time is returned as the environment holds it, with no conversion or check.
      return commandExecutionEnvironment.Now;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal DisableEmployeeDetailsAccessNow()
    {
    }

    /// <summary>
    /// Runs before bgx is first used for a given a, so bgx is never observed unset.
    /// </summary>
    static DisableEmployeeDetailsAccessNow()
    {
      CommandModule.DisableEmployeeDetailsAccessNow<a>.bgx = new CommandModule.DisableEmployeeDetailsAccessNow<a>();
    }
  }

  /// <summary>
  /// A state step whose time result is fixed when it is built and paired with the unchanged state.
  /// </summary>
  [System.Serializable]
  internal sealed class DisableEmployeeDetailsAccessNowState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>>
  {
    /// <summary>
    /// The stored time result; DisableEmployeeDetailsAccessNowReader always stores an Ok here.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal DisableEmployeeDetailsAccessNowState(Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Turns a time-reading reader into a state step whose result is always Ok; no Error arises on
  /// this path.
  /// </summary>
  [System.Serializable]
  internal sealed class DisableEmployeeDetailsAccessNowReader<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The reader that supplies the time from the environment.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> ma;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      // The time is read when the environment is applied, not when the state step runs, so running
      // the returned step later or more than once reports the same time.
      System.DateTimeOffset arg00 = ma.Reader.Invoke(environment);
      // Wrapping the time as Ok lets it join the Result-based steps; this reader never produces
      // Error.
      Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a =
        Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>.NewOk(arg00);
      // The state is not looked at here; the new step only pairs the fixed Ok with whatever state
      // it is given.
      return
        new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>(
            new CommandModule.DisableEmployeeDetailsAccessNowState<b>(a));
    }

    /// <summary>
    /// Stores the time reader as given.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal DisableEmployeeDetailsAccessNowReader(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> ma)
    {
      this.ma = ma;
    }
  }

  /// <summary>
  /// Maps a time result into the disable event list, threading the state through unchanged.
  /// </summary>
  [System.Serializable]
  internal sealed class EmployeeDetailsAccessDisabledState<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>
  {
    /// <summary>
    /// The step that yields the time; it has already been applied to the environment by
    /// EmployeeDetailsAccessDisabledReader.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state;

    [System.Diagnostics.DebuggerNonUserCode]
    internal EmployeeDetailsAccessDisabledState(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state)
    {
      this.state = state;
    }

    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // The inner step runs first, and its Item2 is the state returned alongside the events.
      System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b> valueTuple =
        state.State.Invoke(s);
      b item = valueTuple.Item2;
      Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a = valueTuple.Item1;
      Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a1;
      // Tag 1 is Error, so this branch handles Ok.
      if (a.Tag != 1) {
        System.DateTimeOffset resultValue = a.ResultValue;
        // These locals only rename the value; the time is not converted to UTC or otherwise
        // changed.
        System.DateTimeOffset utcNow = resultValue;
        System.DateTimeOffset now = utcNow;
        // Builds a one-element list as Cons onto Empty; for example, Ok(t) becomes
        // Ok([EmployeeDetailsAccessDisabled(t)]).
        a1 =
          Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewOk(
            Microsoft.FSharp.Collections.FSharpList<Event>.Cons(
              Event.NewEmployeeDetailsAccessDisabled(
                new EmployeeDetailsAccessDisabledEvent(now)), Microsoft.FSharp.Collections.FSharpList<Event>.Empty));
      } else {
        // On Error, the same ExecutionError is passed on and no event is made.
        CommandModule.ExecutionError errorValue = a.ErrorValue;
        a1 = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewError(
            errorValue);
      }
      // The state from the inner step is returned untouched in both branches.
      return
        new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>(
            a1, item);
    }
  }

  /// <summary>
  /// Applies the environment to the time step and wraps the resulting state step in EmployeeDetailsAccessDisabledState.
  /// </summary>
  [System.Serializable]
  internal sealed class EmployeeDetailsAccessDisabledReader<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The time step; it is applied to the environment in Invoke before any state exists.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> ma;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      // The environment is consumed here, before any state is supplied. EmployeeDetailsAccessDisabledState afterwards only
      // threads the state through.
      GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state =
        ma.Reader.Invoke(environment);
      return
        new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>(
            new CommandModule.EmployeeDetailsAccessDisabledState<b>(state));
    }

    /// <summary>
    /// Stores the time step as given.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal EmployeeDetailsAccessDisabledReader(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> ma)
    {
      this.ma = ma;
    }
  }

  [System.Serializable]
  internal sealed partial class DisableEmployeeDetailsAccessContinuation<b, a> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The builder, stored from parameter c.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.CommandExecution.Builder bgy;
    /// <summary>
    /// The environment captured when the continuation is created, kept for when it is later run.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment;

    /// <summary>
    /// Only stores the builder and environment; nothing is evaluated at construction.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal DisableEmployeeDetailsAccessContinuation(GarteNex.Platform.Domain.CommandExecution.Builder c, GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      bgy = c;
      this.environment = environment;
    }
  }
}
