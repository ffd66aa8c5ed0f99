namespace GarteNex.Platform.Domain {
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class CommandExecution {
    /// <summary>
    /// Maps the Ok value of a command. Errors, the environment and the state pass through
    /// unchanged.
    /// </summary>
    [CompilationSourceName("map")]
    public static CommandExecution<E, S, Err, B> map<E, S, Err, A, B>(CommandExecution<E, S, Err, A> ma, Func<A, B> mapping) =>
      new CommandExecution<E, S, Err, B>(new Reader<E, MState<S, FSharpResult<B, Err>>>(new ReaderStateMap<A, B, E, S, Err>(ma.wl, FuncConvert.FromFunc(mapping))));

    /// <summary>
    /// Runs the command, then the one the continuation builds from its Ok value, under the same
    /// environment. The chain stops at the first error.
    /// </summary>
    [CompilationSourceName("bind")]
    public static CommandExecution<E, S, Err, B> bind<E, S, Err, A, B>(CommandExecution<E, S, Err, A> ma, Func<A, CommandExecution<E, S, Err, B>> famb) =>
      new CommandExecution<E, S, Err, B>(new Reader<E, MState<S, FSharpResult<B, Err>>>(new BindReaderCommand<A, E, S, Err, B>(FuncConvert.FromFunc(famb), ma.wl)));

    /// <summary>
    /// Lifts a state computation into a command that ignores its environment.
    /// </summary>
    [CompilationSourceName("ret")]
    public static CommandExecution<E, S, Err, A> ret<E, S, Err, A>(MState<S, FSharpResult<A, Err>> state) =>
      new CommandExecution<E, S, Err, A>(new Reader<E, MState<S, FSharpResult<A, Err>>>(new ConstantState<A, E, S, Err>(state)));

    /// <summary>
    /// A command that fails with the given error and leaves the state unchanged.
    /// </summary>
    [CompilationSourceName("fail")]
    public static CommandExecution<E, S, Err, A> fail<E, S, Err, A>(Err error) =>
      ret<E, S, Err, A>(new MState<S, FSharpResult<A, Err>>(new ConstantResultState<A, S, Err>(FSharpResult<A, Err>.NewError(error))));

    /// <summary>
    /// A command whose Ok value is read from the environment; the state is left unchanged.
    /// </summary>
    public static CommandExecution<E, S, Err, A> Query<E, S, Err, A>(Reader<E, A> reader) =>
      new CommandExecution<E, S, Err, A>(new Reader<E, MState<S, FSharpResult<A, Err>>>(new QueryState<A, E, S, Err>(reader)));

    /// <summary>
    /// A command whose Ok value is the time the environment gives, not the system clock.
    /// </summary>
    [CompilationSourceName("getTimestamp")]
    public static CommandExecution<CommandExecutionEnvironment<T>, CommandExecutionState, Err, DateTimeOffset> getTimestamp<T, Err>() =>
      Query<CommandExecutionEnvironment<T>, CommandExecutionState, Err, DateTimeOffset>(new Reader<CommandExecutionEnvironment<T>, DateTimeOffset>(EnvironmentNow<T>.Instance));

    internal sealed partial class ReaderStateMap<a, b, c, d, e> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<c, MState<d, FSharpResult<a, e>>> SourceReader;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<a, b> MapFunction;

      [DebuggerNonUserCode]
      internal ReaderStateMap(Reader<c, MState<d, FSharpResult<a, e>>> sourceReader, FSharpFunc<a, b> mapFunction) {
        this.SourceReader = sourceReader;
        this.MapFunction = mapFunction;
      }
    }

    /// <summary>
    /// State layer of map: runs the source and maps its Ok value. The state it leaves is kept on
    /// both branches.
    /// </summary>
    [Serializable]
    internal sealed class StateResultMap<a, b, d, e> : FSharpFunc<d, ValueTuple<FSharpResult<b, e>, d>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<a, b> MapFunction;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public MState<d, FSharpResult<a, e>> SourceState;

      [DebuggerNonUserCode]
      internal StateResultMap(FSharpFunc<a, b> mapFunction, MState<d, FSharpResult<a, e>> sourceState) {
        this.MapFunction = mapFunction;
        this.SourceState = sourceState;
      }

      public override ValueTuple<FSharpResult<b, e>, d> Invoke(d s) {
        ValueTuple<FSharpResult<a, e>, d> patternInput = SourceState.wi.Invoke(s);
        FSharpResult<a, e> patternInput1 = patternInput.Item1;
        FSharpResult<b, e> result = patternInput1.IsError
          ? FSharpResult<b, e>.NewError(patternInput1.ErrorValue)
          : FSharpResult<b, e>.NewOk(MapFunction.Invoke(patternInput1.ResultValue));
        return new ValueTuple<FSharpResult<b, e>, d>(result, patternInput.Item2);
      }
    }

    internal sealed partial class ConstantResultState<T0, c, d> {
      public override ValueTuple<FSharpResult<T0, d>, c> Invoke(c s) {
        return new ValueTuple<FSharpResult<T0, d>, c>(Result, s);
      }
    }

    internal sealed partial class ConstantState<T0, b, c, d> {
      public override MState<c, FSharpResult<T0, d>> Invoke(b _arg1) {
        return State;
      }
    }

    internal sealed partial class ZipListState<c, d, e> {
      /// <summary>
      /// Runs the list gathered so far, then the next element from the state it left, and appends
      /// the element's value at the end, so the list keeps the order the commands ran in. The
      /// first error wins and the state moves on either way.
      /// </summary>
      public override ValueTuple<FSharpResult<FSharpList<e>, d>, c> Invoke(c s) {
        ValueTuple<FSharpResult<FSharpList<e>, d>, c> patternInput = LeftState.wi.Invoke(s);
        FSharpResult<FSharpList<e>, d> patternInput1 = patternInput.Item1;
        ValueTuple<FSharpResult<e, d>, c> patternInput2 = RightState.wi.Invoke(patternInput.Item2);
        FSharpResult<e, d> patternInput3 = patternInput2.Item1;
        FSharpResult<FSharpList<e>, d> result;
        if (patternInput1.IsError) {
          result = FSharpResult<FSharpList<e>, d>.NewError(patternInput1.ErrorValue);
        }
        else if (patternInput3.IsError) {
          result = FSharpResult<FSharpList<e>, d>.NewError(patternInput3.ErrorValue);
        }
        else {
          result = FSharpResult<FSharpList<e>, d>.NewOk(ListModule.Append(patternInput1.ResultValue, FSharpList<e>.Cons(patternInput3.ResultValue, FSharpList<e>.Empty)));
        }
        return new ValueTuple<FSharpResult<FSharpList<e>, d>, c>(result, patternInput2.Item2);
      }
    }

    /// <summary>
    /// Reader layer of Query: reads the value from the environment and yields it as a fixed Ok
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class QueryState<a, b, c, d> : FSharpFunc<b, MState<c, FSharpResult<a, d>>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<b, a> reader;

      [DebuggerNonUserCode]
      internal QueryState(Reader<b, a> reader) {
        this.reader = reader;
      }

      public override MState<c, FSharpResult<a, d>> Invoke(b environment) {
        return new MState<c, FSharpResult<a, d>>(new ConstantResultState<a, c, d>(FSharpResult<a, d>.NewOk(reader.wf.Invoke(environment))));
      }
    }

    [Serializable]
    internal sealed class EnvironmentNow<T> : FSharpFunc<CommandExecutionEnvironment<T>, DateTimeOffset> {
      internal static readonly EnvironmentNow<T> Instance = new EnvironmentNow<T>();

      public override DateTimeOffset Invoke(CommandExecutionEnvironment<T> environment) {
        return environment.Now;
      }
    }

    /// <summary>
    /// The computation expression builder behind commandExecution { ... }.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Builder {
      public CommandExecution<E, S, Err, B> Bind<E, S, Err, A, B>(CommandExecution<E, S, Err, A> ma, FSharpFunc<A, CommandExecution<E, S, Err, B>> famb) =>
        new CommandExecution<E, S, Err, B>(new Reader<E, MState<S, FSharpResult<B, Err>>>(new BindReaderCommand<A, E, S, Err, B>(famb, ma.wl)));

      public CommandExecution<E, S, Err, A> Source<E, S, Err, A>(CommandExecution<E, S, Err, A> ma) => ma;
    }
  }
}
