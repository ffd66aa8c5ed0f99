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
                new zu<b, a>(command, CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new zw<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new zv<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

  internal sealed partial class zr<b, a> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// The unit argument carries no data. In zu this closure is handed to zt as famb, so it runs
    /// only after the earlier step succeeded.
    /// </summary>
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(
        Microsoft.FSharp.Core.Unit c)
    {
      // The work is built in three layers: a reader of the time, a step wrapping that reader, and
      // the final step combining the command with it.
      GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> readNow =
        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset>(CommandModule.zm<a>.bgu);
      GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, System.DateTimeOffset> now =
        new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, System.DateTimeOffset>(
          new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>>(
            new CommandModule.zo<b, a>(readNow)));
      GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, Microsoft.FSharp.Collections.FSharpList<Event>> execution =
        new GarteNex.Platform.Domain.CommandExecution<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, Microsoft.FSharp.Collections.FSharpList<Event>>(
          new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>(
            new CommandModule.zq<b, a>(command, now.CommandExecution)));
      // The environment captured when this closure was built is applied here, giving the state
      // step that yields the event list.
      return execution.CommandExecution.Reader.Invoke(environment);
    }
  }

  /// <summary>
  /// A state step that always yields the stored event-list result and leaves the state as it was.
  /// </summary>
  [System.Serializable]
  internal sealed class zs<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // The state is handed back untouched, so this step never changes it.
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zs(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Sequences two steps: runs ma, then either continues with famb on Ok or stops with the error.
  /// The state is threaded through in both cases.
  /// </summary>
  [System.Serializable]
  internal sealed class zt<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma;

    [System.Diagnostics.DebuggerNonUserCode]
    internal zt(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma)
    {
      this.famb = famb;
      this.ma = ma;
    }

    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> valueTuple =
        ma.State.Invoke(s);
      b item = valueTuple.Item2;
      Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a = valueTuple.Item1;
      GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> a1;
      // FSharpResult uses Tag 1 for Error, so this branch is the Ok case. Only here is famb
      // invoked. An earlier failure therefore skips the rest of the command, and the events it
      // would build are never produced.
      if (a.Tag != 1) {
        a1 = famb.Invoke(a.ResultValue);
      } else {
        CommandModule.ExecutionError errorValue = a.ErrorValue;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a2 =
          Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewError(
            errorValue);
        a1 = new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>(
            new CommandModule.zs<b>(a2));
      }
      // The chosen step runs on the state returned by ma, not on the original s, so changes made
      // by ma are kept on both paths. Example: if ma maps s0 to (Error e, s1), the result is
      // (Error e, s1).
      return a1.State.Invoke(item);
    }
  }

  /// <summary>
  /// Builds the step for EnableEmployeeDetailsAccessCommand: the reader's step first, then the
  /// continuation held by zr.
  /// </summary>
  [System.Serializable]
  internal sealed class zu<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    public EnableEmployeeDetailsAccessCommand command;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.CommandExecution.Builder builder;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> reader;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      // zr keeps the command, builder and environment so it can assemble the rest of the command
      // later. Nothing is evaluated through famb until zt calls it.
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>> famb =
        new CommandModule.zr<b, a>(command, builder, environment);
      // ma is obtained from the reader as soon as the environment arrives. famb is only built
      // above. zt invokes famb after ma's state step has produced an Ok.
      GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> ma =
        reader.Reader.Invoke(environment);
      return
        new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>(
            new CommandModule.zt<b>(famb, ma));
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zu(EnableEmployeeDetailsAccessCommand command, GarteNex.Platform.Domain.CommandExecution.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>> reader)
    {
      this.command = command;
      this.builder = builder;
      this.reader = reader;
    }
  }

  /// <summary>
  /// A state step that always yields the stored unit result and leaves the state as it was.
  /// </summary>
  [System.Serializable]
  internal sealed class zv<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zv(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Turns an already computed unit step into a reader that does not look at the environment.
  /// </summary>
  [System.Serializable]
  internal sealed class zw<b, T1> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<T1>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<T1> _arg1)
    {
      // The environment is ignored, and the same precomputed state step is returned for every
      // call.
      return a;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zw(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// A state step that always yields the stored unit result and leaves the state as it was.
  /// </summary>
  [System.Serializable]
  internal sealed class zx<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zx(Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Turns an already computed unit step into a reader that does not look at the environment.
  /// </summary>
  [System.Serializable]
  internal sealed class zy<b, T1> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<T1>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<T1> _arg1)
    {
      // The environment is ignored, and the same precomputed state step is returned for every
      // call.
      return a;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zy(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, CommandModule.ExecutionError>> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// A reader that returns the environment's Now value.
  /// </summary>
  [System.Serializable]
  internal sealed class zz<a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset>
  {
    /// <summary>
    /// There is one shared instance per type argument a, created once by the static constructor.
    /// The class has no fields, so sharing it carries no per-call data.
    /// </summary>
    internal static readonly CommandModule.zz<a> bgx;
    public override System.DateTimeOffset Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> commandExecutionEnvironment)
    {
      // The timestamp is whatever the environment supplies as Now; no clock is read in this class.
      return commandExecutionEnvironment.Now;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal zz()
    {
    }

    static zz()
    {
      CommandModule.zz<a>.bgx = new CommandModule.zz<a>();
    }
  }

  /// <summary>
  /// A state step that always yields the stored time result and leaves the state as it was.
  /// </summary>
  [System.Serializable]
  internal sealed class aaa<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a;
    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      return new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b>(a, s);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal aaa(Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a)
    {
      this.a = a;
    }
  }

  /// <summary>
  /// Lifts a plain time reader into a state step whose result is always Ok.
  /// </summary>
  [System.Serializable]
  internal sealed class aab<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> ma;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      // The time is read once, when the environment is applied. The same value is then returned
      // for every state later passed to the step.
      System.DateTimeOffset arg00 = ma.Reader.Invoke(environment);
      // Reading from the reader has no error path here, so this step always yields Ok.
      Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a =
        Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>.NewOk(arg00);
      return
        new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>(
            new CommandModule.aaa<b>(a));
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal aab(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, System.DateTimeOffset> ma)
    {
      this.ma = ma;
    }
  }

  /// <summary>
  /// Maps a successful time result to the single access event, and passes errors on as they are.
  /// </summary>
  [System.Serializable]
  internal sealed class aac<b> : Microsoft.FSharp.Core.FSharpFunc<b, System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state;

    [System.Diagnostics.DebuggerNonUserCode]
    internal aac(GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state)
    {
      this.state = state;
    }

    public override System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(
        b s)
    {
      // The time step runs first, so if it fails, its error is returned and no event is built.
      System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>, b> valueTuple =
        state.State.Invoke(s);
      b item = valueTuple.Item2;
      Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError> a = valueTuple.Item1;
      Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError> a1;
      if (a.Tag != 1) {
        System.DateTimeOffset resultValue = a.ResultValue;
        System.DateTimeOffset utcNow = resultValue;
        System.DateTimeOffset now = utcNow;
        // Exactly one event is produced, stamped with the time taken from the environment.
        // Example: Ok(t) becomes Ok([EmployeeDetailsAccessDisabled(t)]), and the state item is
        // passed on as received.
        a1 =
          Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewOk(
            Microsoft.FSharp.Collections.FSharpList<Event>.Cons(
              Event.NewEmployeeDetailsAccessDisabled(
                new EmployeeDetailsAccessDisabledEvent(now)), Microsoft.FSharp.Collections.FSharpList<Event>.Empty));
      } else {
        // The earlier error is passed through unchanged, and the event list is never created.
        CommandModule.ExecutionError errorValue = a.ErrorValue;
        a1 = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>.NewError(
            errorValue);
      }
      return
        new System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>, b>(
            a1, item);
    }
  }

  /// <summary>
  /// Applies the environment to the time step and wraps the resulting state step in aac.
  /// </summary>
  [System.Serializable]
  internal sealed class aad<b, a> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> ma;
    public override GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>> Invoke(
        GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      // The environment is consumed here, before any state is supplied. aac afterwards only
      // threads the state through.
      GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>> state =
        ma.Reader.Invoke(environment);
      return
        new GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>(
            new CommandModule.aac<b>(state));
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal aad(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Domain.CommandExecutionEnvironment<a>, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<System.DateTimeOffset, CommandModule.ExecutionError>>> ma)
    {
      this.ma = ma;
    }
  }

  [System.Serializable]
  internal sealed partial class aae<b, a> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<Event>, CommandModule.ExecutionError>>>
  {
    /// <summary>
    /// Holds the builder and environment captured at construction. The constructor argument c is
    /// stored here.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.CommandExecution.Builder bgy;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment;

    [System.Diagnostics.DebuggerNonUserCode]
    internal aae(GarteNex.Platform.Domain.CommandExecution.Builder c, GarteNex.Platform.Domain.CommandExecutionEnvironment<a> environment)
    {
      bgy = c;
      this.environment = environment;
    }
  }
}
