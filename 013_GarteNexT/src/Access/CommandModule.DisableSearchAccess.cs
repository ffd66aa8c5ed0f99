/*
 * Builds the disable-search-access command as nested F# function objects: a reader over the
 * command execution environment that yields a state step, which threads a caller-supplied state of
 * type b and produces either an event list or an ExecutionError. Running it first evaluates a
 * check whose step returns Ok unit, then on Ok invokes a continuation that captured the
 * environment, reads the environment's Now and wraps it in a single SearchAccessDisabled event.
 * Each state step returns a result paired with a state, and every step here hands the incoming
 * state on unchanged. An Error at any stage is carried to the final result without running later
 * steps. The environment is supplied when the reader is invoked, but Now is read only later, when
 * the returned state step runs and the check has succeeded.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.T.Access;

using System;
using System.Diagnostics;

public static partial class CommandModule
{
    /// <summary>
    /// Takes away search access: a check that always passes, then one SearchAccessDisabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> disableSearchAccess<b, a>() =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new DisableSearchAccessCheckThenExecute<b, a>(CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new DisableSearchAccessCheckReader<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new DisableSearchAccessCheckState<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));


    internal sealed partial class DisableSearchAccessContinuation<b, a>: FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> {
        /// <summary>
        /// Runs after the check returns Ok and receives its unit value; it assembles the Now reader
        /// and the event-building reader, then applies them to the environment captured by
        /// DisableSearchAccessCheckThenExecute, so the returned state step already holds the Ok
        /// timestamp read at this moment.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(Unit c) {
            Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> f6;
            CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> f7;
            CommandExecution.Builder f1 = this.bja;
            CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset> f8;
            // Wraps the shared instance DisableSearchAccessNow<a>.biz, whose only work is
            // returning the environment's Now.
            Reader<CommandExecutionEnvironment<a>, DateTimeOffset> f2 = new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(DisableSearchAccessNow<a>.biz);
            // DisableSearchAccessNowReader lifts the plain timestamp into a state step that always
            // yields Ok, so along this path SearchAccessDisabledState takes its Ok branch.
            f8 = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>>(new DisableSearchAccessNowReader<b, a>(f2)));
            Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> f4 = f8.CommandExecution;
            f7 = new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(new SearchAccessDisabledReader<b, a>(f4)));
            f6 = f7.CommandExecution;
            // Invoking with the stored environment reads Now immediately; with a Now of T the
            // resulting state step yields Ok of a one-element list holding
            // SearchAccessDisabled(T), plus the incoming state.
            return f6.Reader.Invoke(this.environment);
        }
    }

    /// <summary>
    /// State step that returns a fixed event-list result together with the incoming state;
    /// DisableSearchAccessBindEventsState builds one to carry the check's Error forward.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessCheckErrorState<b>: FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event>, ExecutionError> result;
        [DebuggerNonUserCode]
        internal DisableSearchAccessCheckErrorState(FSharpResult<FSharpList<Event>, ExecutionError> result) {
            this.result = result;
        }
        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b> Invoke(b s) {
            return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>(this.result, s);
        }
    }

    /// <summary>
    /// Sequences the check with the continuation inside one state step, so the state the check
    /// outputs is the state the continuation's step receives.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessBindEventsState<b>: FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> famb;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, ExecutionError>> ma;
        [DebuggerNonUserCode]
        internal DisableSearchAccessBindEventsState(FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> famb, MState<b, FSharpResult<Unit, ExecutionError>> ma) {
            this.famb = famb;
            this.ma = ma;
        }
        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b> Invoke(b s) {
            MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> f4;
            // Runs the check first with the caller's state; its output state f2 is threaded into
            // whichever step follows, so any change the check made to the state reaches the event
            // step.
            ValueTuple<FSharpResult<Unit, ExecutionError>, b> f1 = this.ma.State.Invoke(s);
            b f2 = f1.Item2;
            FSharpResult<Unit, ExecutionError> f3 = f1.Item1;
            // Tag 1 is the Error case of FSharpResult; the error value is re-wrapped under the
            // event-list result type and the continuation is not called, so Now is not read and no
            // event is built.
            if (f3.Tag == 1) {
                FSharpResult<FSharpList<Event>, ExecutionError> f5 = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(f3.ErrorValue);
                f4 = new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new DisableSearchAccessCheckErrorState<b>(f5));
            } else {
                // On Ok the unit value goes to the continuation, which builds the event step from
                // its captured environment.
                f4 = this.famb.Invoke(f3.ResultValue);
            }
            return f4.State.Invoke(f2);
        }
    }

    /// <summary>
    /// Reader-level bind: given the environment, it evaluates the check reader and pairs the result
    /// with a continuation that remembers the same environment, deferring all state work until the
    /// returned MState is run.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessCheckThenExecute<b, a>: FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder builder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>> reader;
        [DebuggerNonUserCode]
        internal DisableSearchAccessCheckThenExecute(CommandExecution.Builder c, Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>> reader) {
            this.builder = c;
            this.reader = reader;
        }
        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment) {
            // The continuation keeps the environment because it is invoked later from inside the
            // state step, where only the state and the unit result are at hand.
            FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> f1 = new DisableSearchAccessContinuation<b, a>(this.builder, environment);
            MState<b, FSharpResult<Unit, ExecutionError>> f2 = this.reader.Reader.Invoke(environment);
            return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new DisableSearchAccessBindEventsState<b>(f1, f2));
        }
    }

    /// <summary>
    /// State step for the check; disableSearchAccess constructs it with Ok unit, and it returns
    /// that fixed result with the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessCheckState<b>: FSharpFunc<b, ValueTuple<FSharpResult<Unit, ExecutionError>, b>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;
        [DebuggerNonUserCode]
        internal DisableSearchAccessCheckState(FSharpResult<Unit, ExecutionError> result) {
            this.result = result;
        }
        public override ValueTuple<FSharpResult<Unit, ExecutionError>, b> Invoke(b s) {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, b>(this.result, s);
        }
    }

    /// <summary>
    /// Ignores the environment and returns the same prebuilt MState on every call, so the check
    /// does not depend on the environment's contents.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessCheckReader<b, T1>: FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, ExecutionError>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, ExecutionError>> state;
        [DebuggerNonUserCode]
        internal DisableSearchAccessCheckReader(MState<b, FSharpResult<Unit, ExecutionError>> state) {
            this.state = state;
        }
        public override MState<b, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<T1> _arg1) {
            return this.state;
        }
    }

    /// <summary>
    /// Same shape as DisableSearchAccessCheckState: returns its stored Unit result and the incoming
    /// state as is.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessReturnUnitState<b>: FSharpFunc<b, ValueTuple<FSharpResult<Unit, ExecutionError>, b>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, ExecutionError> result;
        [DebuggerNonUserCode]
        internal DisableSearchAccessReturnUnitState(FSharpResult<Unit, ExecutionError> result) {
            this.result = result;
        }
        public override ValueTuple<FSharpResult<Unit, ExecutionError>, b> Invoke(b s) {
            return new ValueTuple<FSharpResult<Unit, ExecutionError>, b>(this.result, s);
        }
    }

    /// <summary>
    /// Returns its stored state step whatever environment is passed in.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessReturnUnitReader<b, T1>: FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, ExecutionError>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, ExecutionError>> state;
        [DebuggerNonUserCode]
        internal DisableSearchAccessReturnUnitReader(MState<b, FSharpResult<Unit, ExecutionError>> state) {
            this.state = state;
        }
        public override MState<b, FSharpResult<Unit, ExecutionError>> Invoke(CommandExecutionEnvironment<T1> _arg1) {
            return this.state;
        }
    }

    /// <summary>
    /// Supplies the timestamp for the event: whatever the environment's Now returns at the moment
    /// the continuation runs.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessNow<a>: FSharpFunc<CommandExecutionEnvironment<a>, DateTimeOffset> {
        [DebuggerNonUserCode]
        internal DisableSearchAccessNow() {
            
        }

        public override DateTimeOffset Invoke(CommandExecutionEnvironment<a> commandExecutionEnvironment) {
            return commandExecutionEnvironment.Now;
        }
        /// <summary>
        /// Holds no fields, so one instance per type argument a is shared by every call.
        /// </summary>
        internal static readonly DisableSearchAccessNow<a> biz = new DisableSearchAccessNow<a>();
    }

    /// <summary>
    /// State step holding an already computed timestamp result, returned with the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class DisableSearchAccessNowState<b>: FSharpFunc<b, ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<DateTimeOffset, ExecutionError> result;
        [DebuggerNonUserCode]
        internal DisableSearchAccessNowState(FSharpResult<DateTimeOffset, ExecutionError> result) {
            this.result = result;
        }
        public override ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b> Invoke(b s) {
            return new ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b>(this.result, s);
        }
    }

    [Serializable]
    internal sealed class DisableSearchAccessNowReader<b, a>: FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, DateTimeOffset> ma;
        [DebuggerNonUserCode]
        internal DisableSearchAccessNowReader(Reader<CommandExecutionEnvironment<a>, DateTimeOffset> ma) {
            this.ma = ma;
        }
        /// <summary>
        /// Evaluates Now eagerly when given the environment and stores it as Ok, so repeated runs
        /// of the returned MState report the same timestamp.
        /// </summary>
        public override MState<b, FSharpResult<DateTimeOffset, ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment) {
            DateTimeOffset f2 = this.ma.Reader.Invoke(environment);
            FSharpResult<DateTimeOffset, ExecutionError> f3 = FSharpResult<DateTimeOffset, ExecutionError>.NewOk(f2);
            return new MState<b, FSharpResult<DateTimeOffset, ExecutionError>>(new DisableSearchAccessNowState<b>(f3));
        }
    }

    /// <summary>
    /// Turns the timestamp step into the event step, passing along the state it outputs.
    /// </summary>
    [Serializable]
    internal sealed class SearchAccessDisabledState<b>: FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<DateTimeOffset, ExecutionError>> state;
        [DebuggerNonUserCode]
        internal SearchAccessDisabledState(MState<b, FSharpResult<DateTimeOffset, ExecutionError>> state) {
            this.state = state;
        }
        public override ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b> Invoke(b s) {
            FSharpResult<FSharpList<Event>, ExecutionError> f4;
            // Runs the timestamp step and keeps its output state for the returned pair.
            ValueTuple<FSharpResult<DateTimeOffset, ExecutionError>, b> f1 = this.state.State.Invoke(s);
            b f2 = f1.Item2;
            FSharpResult<DateTimeOffset, ExecutionError> f3 = f1.Item1;
            // An Error timestamp result is re-wrapped as the event-list error and no event is
            // produced.
            if (f3.Tag == 1) {
                f4 = FSharpResult<FSharpList<Event>, ExecutionError>.NewError(f3.ErrorValue);
            } else {
                DateTimeOffset f5 = f3.ResultValue;
                DateTimeOffset f6 = f5;
                DateTimeOffset f7 = f6;
                // Cons onto Empty gives a list of exactly one SearchAccessDisabled event carrying
                // the timestamp; a Now of T yields [SearchAccessDisabled(T)].
                f4 = FSharpResult<FSharpList<Event>, ExecutionError>.NewOk(FSharpList<Event>.Cons(Event.NewSearchAccessDisabled(new SearchAccessDisabledEvent(f7)), FSharpList<Event>.Empty));
            }
            return new ValueTuple<FSharpResult<FSharpList<Event>, ExecutionError>, b>(f4, f2);
        }
    }

    [Serializable]
    internal sealed class SearchAccessDisabledReader<b, a>: FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> ma;
        [DebuggerNonUserCode]
        internal SearchAccessDisabledReader(Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, ExecutionError>>> ma) {
            this.ma = ma;
        }
        /// <summary>
        /// Applies the environment to the timestamp reader right away and wraps the resulting step,
        /// so the environment is read here while the state is handled only when the step runs.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment) {
            MState<b, FSharpResult<DateTimeOffset, ExecutionError>> f2 = this.ma.Reader.Invoke(environment);
            return new MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>(new SearchAccessDisabledState<b>(f2));
        }
    }

    [Serializable]
    internal sealed partial class DisableSearchAccessContinuation<b, a>: FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder bja;
        /// <summary>
        /// Environment captured when DisableSearchAccessCheckThenExecute was invoked; Invoke
        /// applies the Now and event readers to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecutionEnvironment<a> environment;
        [DebuggerNonUserCode]
        internal DisableSearchAccessContinuation(CommandExecution.Builder c, CommandExecutionEnvironment<a> environment) {
            this.bja = c;
            this.environment = environment;
        }
    }
}
