/*
 * Builds a computation that reads an environment, threads a state value, and ends in an F# Result.
 * Each class here is an F# function object of one of two kinds: environment steps take the
 * environment and return an MState, and state steps take a state and return the Result paired with
 * the next state. Environment steps run their Reader fields' wf with the environment, then wrap
 * the resulting MState values in a state step. That state step's wi later runs them in order,
 * feeding each step's output state into the next. A failed step's ErrorValue is copied into a
 * Result of the new Ok type, and the bind steps then skip their continuation. Nested
 * CommandExecution values are unwrapped through wl and run with the same environment the outer
 * step received.
 */
namespace GarteNex.Platform.Domain {
  using System;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  
  public static partial class CommandExecution {
    internal sealed partial class ReaderStateMap<a, b, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<c, MState<d, FSharpResult<b, e>>> {
      /// <summary>
      /// Environment step: gets the source MState by running SourceReader with the environment. It
      /// then returns a new MState built from a StateResultMap over MapFunction and that source.
      /// </summary>
      public override MState<d, FSharpResult<b, e>> Invoke(c environment) {
        MState<d, FSharpResult<a, e>> ma = this.SourceReader.wf.Invoke(environment);
        return new MState<d, FSharpResult<b, e>>(new global::GarteNex.Platform.Domain.CommandExecution.StateResultMap<a, b, d, e>(MapFunction, ma));
      }
    }
    
    /// <summary>
    /// State step that keeps the wrapped step's error and output state but replaces any Ok payload
    /// with the fixed Value. If the wrapped step yields (Ok 5, s2), Invoke returns (Ok Value, s2).
    /// If it yields (Error err, s2), Invoke returns (Error err, s2).
    /// </summary>
    [global::System.Serializable]
    internal sealed class StateResultWrap<a, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<a, d>, c>> {
      /// <summary>
      /// Returned as the Ok payload whenever the wrapped step succeeds. Its type a is unrelated to
      /// the payload type e that gets discarded.
      /// </summary>
      public a Value;
      
      /// <summary>
      /// Source step, run once per Invoke with the incoming state.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> state;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal StateResultWrap(a value, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> state) {
        this.Value = value;
        this.state = state;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<a, d>, c> Invoke(c s) {
        // The source step runs first, and its output state s2 is what the caller gets back. So
        // state changes made by the source are kept even though its payload is dropped.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, d>, c> patternInput = state.wi.Invoke(s);
        c s2 = patternInput.Item2;
        Microsoft.FSharp.Core.FSharpResult<e, d> patternInput1 = patternInput.Item1;
        Microsoft.FSharp.Core.FSharpResult<a, d> result;
        // A Result<e,d> error cannot be returned as Result<a,d>, so the error value is rebuilt as
        // an Error case of the target type.
        if (patternInput1.IsError) {
          result = Microsoft.FSharp.Core.FSharpResult<a, d>.NewError(patternInput1.ErrorValue);
        }
        else {
          // Only here is the source payload of type e discarded in favour of Value.
          result = Microsoft.FSharp.Core.FSharpResult<a, d>.NewOk(Value);
        }
        return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<a, d>, c>(result, s2);
      }
    }
    
    /// <summary>
    /// Environment-level counterpart of StateResultWrap. It produces a step that behaves like the
    /// source reader's step but succeeds with Value instead of the source payload.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReaderOkState<a, T1, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<T1, MState<c, FSharpResult<a, d>>> {
      /// <summary>
      /// Passed unchanged into every StateResultWrap that Invoke creates.
      /// </summary>
      public a Value;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<T1, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>>> SourceReader;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReaderOkState(a value, Reader<T1, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>>> sourceReader) {
        this.Value = value;
        this.SourceReader = sourceReader;
      }
      
      /// <summary>
      /// The environment is used only to obtain the source MState. The payload swap happens later,
      /// when the returned MState is run with a state.
      /// </summary>
      public override MState<c, FSharpResult<a, d>> Invoke(T1 environment) {
        MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> ma = this.SourceReader.wf.Invoke(environment);
        return new MState<c, FSharpResult<a, d>>(new global::GarteNex.Platform.Domain.CommandExecution.StateResultWrap<a, c, d, e>(Value, ma));
      }
    }
    
    [global::System.Serializable]
    internal sealed partial class ConstantResultState<T0, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<T0, d>, c>> {
      /// <summary>
      /// Holds one Result fixed at construction, together with the state type c it is typed
      /// against.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<T0, d> Result;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ConstantResultState(Microsoft.FSharp.Core.FSharpResult<T0, d> result) {
        this.Result = result;
      }
    }
    
    [global::System.Serializable]
    internal sealed partial class ConstantState<T0, b, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<b, MState<c, FSharpResult<T0, d>>> {
      /// <summary>
      /// Holds one MState fixed at construction. The class is typed as a function from b, yet
      /// nothing here reads a b value.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<c, Microsoft.FSharp.Core.FSharpResult<T0, d>> State;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ConstantState(MState<c, Microsoft.FSharp.Core.FSharpResult<T0, d>> state) {
        this.State = state;
      }
    }
    
    /// <summary>
    /// State step that combines two steps with a curried two-argument function. Both steps run in
    /// order, and the function is applied only when both succeed.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ApplyResultState<T0, b, c, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<e, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<c, f>, e>> {
      /// <summary>
      /// Curried function given the left payload first and the right payload second.
      /// </summary>
      public FSharpFunc<T0, FSharpFunc<b, c>> fabc;
      
      /// <summary>
      /// Left step, run first with the incoming state.
      /// </summary>
      public MState<e, Microsoft.FSharp.Core.FSharpResult<T0, f>> LeftState;
      
      /// <summary>
      /// Right step, run with the left step's output state.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<e, Microsoft.FSharp.Core.FSharpResult<b, f>> RightState;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ApplyResultState(FSharpFunc<T0, FSharpFunc<b, c>> fabc, MState<e, Microsoft.FSharp.Core.FSharpResult<T0, f>> leftState, MState<e, Microsoft.FSharp.Core.FSharpResult<b, f>> rightState) {
        this.fabc = fabc;
        this.LeftState = leftState;
        this.RightState = rightState;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<c, f>, e> Invoke(e s) {
        // The left step's output state s1 becomes the right step's input, so the right step sees
        // every state change made by the left.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<T0, f>, e> patternInput = LeftState.wi.Invoke(s);
        e s1 = patternInput.Item2;
        Microsoft.FSharp.Core.FSharpResult<T0, f> patternInput1 = patternInput.Item1;
        // The right step runs even when the left has already failed. Its state changes are
        // therefore kept in the returned state regardless of errors.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<b, f>, e> patternInput2 = RightState.wi.Invoke(s1);
        e s2 = patternInput2.Item2;
        Microsoft.FSharp.Core.FSharpResult<b, f> patternInput3 = patternInput2.Item1;
        Microsoft.FSharp.Core.FSharpResult<c, f> result;
        // The left error takes precedence when both fail. For example, left Error x and right
        // Error y give Error x, paired with the state after the right step.
        if (patternInput1.IsError) {
          result = Microsoft.FSharp.Core.FSharpResult<c, f>.NewError(patternInput1.ErrorValue);
        }
        else if (patternInput3.IsError) {
          result = Microsoft.FSharp.Core.FSharpResult<c, f>.NewError(patternInput3.ErrorValue);
        }
        else {
          b value = patternInput3.ResultValue;
          T0 t0 = patternInput1.ResultValue;
          // InvokeFast applies the curried fabc to t0 and value in a single call. The result is
          // wrapped as the Ok payload.
          result = Microsoft.FSharp.Core.FSharpResult<c, f>.NewOk(Microsoft.FSharp.Core.FSharpFunc<T0, b>.InvokeFast<c>(fabc, t0, value));
        }
        // The returned state is always s2, the right step's output, whichever branch chose the
        // result.
        return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<c, f>, e>(result, s2);
      }
    }
    
    /// <summary>
    /// Environment-level applicative combination. Both readers receive the same environment, and
    /// their MState results are joined by ApplyResultState.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ApplyReaderState<a, b, c, d, e, f> : global::Microsoft.FSharp.Core.FSharpFunc<d, MState<e, Microsoft.FSharp.Core.FSharpResult<c, f>>> {
      public FSharpFunc<a, FSharpFunc<b, c>> fabc;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<d, MState<e, Microsoft.FSharp.Core.FSharpResult<a, f>>> LeftReader;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<d, MState<e, Microsoft.FSharp.Core.FSharpResult<b, f>>> RightReader;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ApplyReaderState(FSharpFunc<a, FSharpFunc<b, c>> fabc, Reader<d, MState<e, Microsoft.FSharp.Core.FSharpResult<a, f>>> leftReader, Reader<d, MState<e, Microsoft.FSharp.Core.FSharpResult<b, f>>> rightReader) {
        this.fabc = fabc;
        this.LeftReader = leftReader;
        this.RightReader = rightReader;
      }
      
      public override MState<e, FSharpResult<c, f>> Invoke(d environment) {
        // Neither reader depends on the other's result, so both MState values are built up front
        // from the same environment.
        MState<e, Microsoft.FSharp.Core.FSharpResult<a, f>> ma = this.LeftReader.wf.Invoke(environment);
        MState<e, Microsoft.FSharp.Core.FSharpResult<b, f>> mb = this.RightReader.wf.Invoke(environment);
        // Running the returned MState runs ma before mb and applies fabc to their payloads.
        return new MState<e, FSharpResult<c, f>>(new global::GarteNex.Platform.Domain.CommandExecution.ApplyResultState<a, b, c, e, f>(fabc, ma, mb));
      }
    }
    
    /// <summary>
    /// State step like ApplyResultState, except the function itself arrives as the Ok payload of
    /// the first step rather than as a field.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ApplyStateResult<b, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<b, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, c>, b>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c>> FunctionState;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>> ValueState;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ApplyStateResult(MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c>> functionState, MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>> valueState) {
        this.FunctionState = functionState;
        this.ValueState = valueState;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, c>, b> Invoke(b s) {
        // The function-producing step runs first, and its output state feeds the value-producing
        // step.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c>, b> patternInput = FunctionState.wi.Invoke(s);
        b s1 = patternInput.Item2;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c> patternInput1 = patternInput.Item1;
        // The value step runs even when the function step failed, so its state changes still reach
        // s2.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<d, c>, b> patternInput2 = ValueState.wi.Invoke(s1);
        b s2 = patternInput2.Item2;
        Microsoft.FSharp.Core.FSharpResult<d, c> patternInput3 = patternInput2.Item1;
        Microsoft.FSharp.Core.FSharpResult<e, c> result;
        // A function-step error wins over a value-step error. Both errors are rebuilt as
        // Result<e,c>.
        if (patternInput1.IsError) {
          result = Microsoft.FSharp.Core.FSharpResult<e, c>.NewError(patternInput1.ErrorValue);
        }
        else if (patternInput3.IsError) {
          result = Microsoft.FSharp.Core.FSharpResult<e, c>.NewError(patternInput3.ErrorValue);
        }
        else {
          d a2 = patternInput3.ResultValue;
          Microsoft.FSharp.Core.FSharpFunc<d, e> a1 = patternInput1.ResultValue;
          // The function is invoked only when both steps succeeded, with the value step's payload
          // as its argument.
          result = Microsoft.FSharp.Core.FSharpResult<e, c>.NewOk(a1.Invoke(a2));
        }
        return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, c>, b>(result, s2);
      }
    }
    
    /// <summary>
    /// Environment-level apply, where one reader yields a function in its Result and the other
    /// yields its argument. Both readers are run with the same environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ApplyReaderPair<a, b, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<a, MState<b, FSharpResult<e, c>>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c>>> FunctionReader;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>>> ValueReader;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ApplyReaderPair(Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c>>> functionReader, Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>>> valueReader) {
        this.FunctionReader = functionReader;
        this.ValueReader = valueReader;
      }
      
      public override MState<b, FSharpResult<e, c>> Invoke(a environment) {
        MState<b, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpFunc<d, e>, c>> ma = this.FunctionReader.wf.Invoke(environment);
        MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>> mb = this.ValueReader.wf.Invoke(environment);
        // The MState from the function reader runs before the one from the value reader.
        return new MState<b, FSharpResult<e, c>>(new global::GarteNex.Platform.Domain.CommandExecution.ApplyStateResult<b, c, d, e>(ma, mb));
      }
    }
    
    /// <summary>
    /// Adapter used by BindReaderCommand. It turns a value into the next command's MState by
    /// running that command with a fixed environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindEnvironmentState<a, b, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<a, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>>> {
      /// <summary>
      /// Continuation that picks the next CommandExecution from the previous step's payload.
      /// </summary>
      public FSharpFunc<a, CommandExecution<b, c, d, e>> famb;
      
      /// <summary>
      /// Environment captured when the bind runs, so the next command sees the same environment as
      /// the first.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public b environment;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BindEnvironmentState(FSharpFunc<a, CommandExecution<b, c, d, e>> famb, b environment) {
        this.famb = famb;
        this.environment = environment;
      }
      
      /// <summary>
      /// Receives the Ok payload of the preceding step.
      /// </summary>
      public override MState<c, FSharpResult<e, d>> Invoke(a f) {
        Reader<b, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>>> ma;
        // The continuation is called only here, so it runs only after the preceding step
        // succeeded.
        CommandExecution<b, c, d, e> commandExecution = famb.Invoke(f);
        ma = commandExecution.wl;
        // Unwraps the command's Reader via wl and runs it with the captured environment, yielding
        // an MState that has not yet been given a state.
        return ma.wf.Invoke(environment);
      }
    }
    
    /// <summary>
    /// State step that returns a fixed Result and passes the state through unchanged. Given state
    /// s, Invoke yields (Result, s).
    /// </summary>
    [global::System.Serializable]
    internal sealed class ResultState<c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, d>, c>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<e, d> Result;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ResultState(Microsoft.FSharp.Core.FSharpResult<e, d> result) {
        this.Result = result;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, d>, c> Invoke(c s) {
        return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, d>, c>(Result, s);
      }
    }
    
    /// <summary>
    /// Monadic bind on state steps. The source step runs first, and its Ok payload chooses the next
    /// step, which then runs with the source's output state.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindStateResult<a, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, d>, c>> {
      /// <summary>
      /// Continuation producing the next step from a successful payload.
      /// </summary>
      public FSharpFunc<a, MState<c, FSharpResult<e, d>>> famb;
      
      public MState<c, Microsoft.FSharp.Core.FSharpResult<a, d>> SourceState;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BindStateResult(FSharpFunc<a, MState<c, FSharpResult<e, d>>> famb, MState<c, Microsoft.FSharp.Core.FSharpResult<a, d>> sourceState) {
        this.famb = famb;
        this.SourceState = sourceState;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<e, d>, c> Invoke(c s) {
        // Runs the source step. Its output state s1 is the input to whichever step is chosen next.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<a, d>, c> patternInput = SourceState.wi.Invoke(s);
        c s1 = patternInput.Item2;
        Microsoft.FSharp.Core.FSharpResult<a, d> patternInput1 = patternInput.Item1;
        MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> mb;
        // Success path: famb is invoked only here, so a failed source never reaches the
        // continuation.
        if (!patternInput1.IsError) {
          mb = famb.Invoke(patternInput1.ResultValue);
        }
        else {
          // Failure path: the error is rebuilt as Result<e,d> and wrapped in a ResultState step,
          // so the next stage returns it with the state unchanged.
          d b = patternInput1.ErrorValue;
          Microsoft.FSharp.Core.FSharpResult<e, d> error = Microsoft.FSharp.Core.FSharpResult<e, d>.NewError(b);
          mb = new MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>>(new global::GarteNex.Platform.Domain.CommandExecution.ResultState<c, d, e>(error));
        }
        MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> mb1 = mb;
        // Both paths run the chosen step with s1. On error the returned state is exactly s1.
        return mb1.wi.Invoke(s1);
      }
    }
    
    /// <summary>
    /// Environment-level bind for CommandExecution. The source reader and every command returned by
    /// famb all receive the same environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindReaderCommand<a, b, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<b, MState<c, FSharpResult<e, d>>> {
      public FSharpFunc<a, CommandExecution<b, c, d, e>> famb;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<b, MState<c, Microsoft.FSharp.Core.FSharpResult<a, d>>> reader;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BindReaderCommand(FSharpFunc<a, CommandExecution<b, c, d, e>> famb, Reader<b, MState<c, Microsoft.FSharp.Core.FSharpResult<a, d>>> reader) {
        this.famb = famb;
        this.reader = reader;
      }
      
      public override MState<c, FSharpResult<e, d>> Invoke(b environment) {
        // The continuation is wrapped together with this environment, so commands produced later
        // do not need the environment passed again.
        Microsoft.FSharp.Core.FSharpFunc<a, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>>> f = new global::GarteNex.Platform.Domain.CommandExecution.BindEnvironmentState<a, b, c, d, e>(famb, environment);
        // The source reader is run with the environment before any state is supplied.
        MState<c, Microsoft.FSharp.Core.FSharpResult<a, d>> ma = reader.wf.Invoke(environment);
        // Combines the source step and the environment-bound continuation into one state step.
        // Nothing runs until that step is given a state.
        return new MState<c, FSharpResult<e, d>>(new global::GarteNex.Platform.Domain.CommandExecution.BindStateResult<a, c, d, e>(f, ma));
      }
    }
    
    /// <summary>
    /// Runs any CommandExecution with a fixed environment, turning it into an MState for that
    /// environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CommandEnvironmentRunner<a, b, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<CommandExecution<a, b, c, d>, MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public a environment;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal CommandEnvironmentRunner(a environment) {
        this.environment = environment;
      }
      
      /// <summary>
      /// Unwraps the command through wl to its Reader, then calls the Reader's wf with the stored
      /// environment.
      /// </summary>
      public override MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>> Invoke(CommandExecution<a, b, c, d> e) {
        Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>>> wf = e.wl;
        return wf.wf.Invoke(environment);
      }
    }
    
    /// <summary>
    /// Same shape as ResultState. Given state s, Invoke yields (Result, s) with the state
    /// untouched.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnResultState<b, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<b, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<d, c>, b>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<d, c> Result;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnResultState(Microsoft.FSharp.Core.FSharpResult<d, c> result) {
        this.Result = result;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<d, c>, b> Invoke(b s) {
        return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<d, c>, b>(Result, s);
      }
    }
    
    /// <summary>
    /// Bind where the source step's Ok payload is itself a CommandExecution. famb turns that
    /// command into the step that runs next.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BindCommandResult<a, b, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<b, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<d, c>, b>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<CommandExecution<a, b, c, d>, MState<b, FSharpResult<d, c>>> famb;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<b, Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c>> SourceState;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal BindCommandResult(FSharpFunc<CommandExecution<a, b, c, d>, MState<b, FSharpResult<d, c>>> famb, MState<b, Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c>> sourceState) {
        this.famb = famb;
        this.SourceState = sourceState;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<d, c>, b> Invoke(b s) {
        // Runs the source step. Its output state s1 is the input to the inner command's step.
        global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c>, b> patternInput = SourceState.wi.Invoke(s);
        b s1 = patternInput.Item2;
        Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c> patternInput2 = patternInput.Item1;
        MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>> mb;
        // On success, the command carried in the payload becomes the next step through famb.
        if (!patternInput2.IsError) {
          mb = famb.Invoke(patternInput2.ResultValue);
        }
        else {
          // On failure no inner command exists, so the error is rebuilt as Result<d,c> and
          // returned through ReturnResultState with the state unchanged.
          c err = patternInput2.ErrorValue;
          Microsoft.FSharp.Core.FSharpResult<d, c> error = Microsoft.FSharp.Core.FSharpResult<d, c>.NewError(err);
          mb = new MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>>(new global::GarteNex.Platform.Domain.CommandExecution.ReturnResultState<b, c, d>(error));
        }
        MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>> mb1 = mb;
        // The chosen step runs with s1. On error the final state equals s1.
        return mb1.wi.Invoke(s1);
      }
    }
    
    /// <summary>
    /// Flattens a reader whose step yields a CommandExecution in its Result. The outer step runs
    /// first, then the inner command runs with the same environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReaderBindCommand<a, b, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<a, MState<b, FSharpResult<d, c>>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c>>> reader;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReaderBindCommand(Reader<a, MState<b, Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c>>> reader) {
        this.reader = reader;
      }
      
      public override MState<b, FSharpResult<d, c>> Invoke(a environment) {
        // The runner captures this environment, so the inner command receives the same environment
        // the outer reader got.
        Microsoft.FSharp.Core.FSharpFunc<CommandExecution<a, b, c, d>, MState<b, Microsoft.FSharp.Core.FSharpResult<d, c>>> famb = new global::GarteNex.Platform.Domain.CommandExecution.CommandEnvironmentRunner<a, b, c, d>(environment);
        // The outer reader is run first, and its step produces the inner command.
        MState<b, Microsoft.FSharp.Core.FSharpResult<CommandExecution<a, b, c, d>, c>> ma = reader.wf.Invoke(environment);
        // The inner command's step runs only after the outer step succeeds, with the outer step's
        // output state.
        return new MState<b, FSharpResult<d, c>>(new global::GarteNex.Platform.Domain.CommandExecution.BindCommandResult<a, b, c, d>(famb, ma));
      }
    }
    
    /// <summary>
    /// State step that returns a fixed list Result and passes the state through unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnListResult<c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>, c>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d> Result;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ReturnListResult(Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d> result) {
        this.Result = result;
      }
      
      public override global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>, c> Invoke(c s) {
        return new global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>, c>(Result, s);
      }
    }
    
    /// <summary>
    /// Environment step that ignores its argument and always returns the same list-producing
    /// MState.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstantStateFunction<b, c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<b, MState<c, FSharpResult<FSharpList<e>, d>>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<c, Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>> State;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ConstantStateFunction(MState<c, Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>> state) {
        this.State = state;
      }
      
      /// <summary>
      /// _arg1 is not read, so every environment yields the same State instance.
      /// </summary>
      public override MState<c, FSharpResult<FSharpList<e>, d>> Invoke(b _arg1) {
        return State;
      }
    }
    
    [global::System.Serializable]
    internal sealed partial class ZipListState<c, d, e> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::System.ValueTuple<Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>, c>> {
      /// <summary>
      /// Step producing a list Result. It shares state type c and error type d with RightState,
      /// which produces a single element of type e.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<c, Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>> LeftState;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> RightState;
      
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal ZipListState(MState<c, Microsoft.FSharp.Core.FSharpResult<FSharpList<e>, d>> leftState, MState<c, Microsoft.FSharp.Core.FSharpResult<e, d>> rightState) {
        this.LeftState = leftState;
        this.RightState = rightState;
      }
    }
  }
}
