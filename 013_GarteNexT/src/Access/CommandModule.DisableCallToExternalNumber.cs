/*
 * Builds a command execution that disables calls to external numbers and yields one
 * CallToExternalNumberDisabled event. The execution combines a reader over the command environment
 * with a state step over a caller-chosen state type b, and the step's result is an F# Result.
 * disableCallToExternalNumber hands a check reader that returns Ok unit to
 * DisableCallToExternalNumberCheckThenExecute. When that runs, it binds the check to a
 * continuation that reads Now from the environment, wraps it as Ok and maps it into a one-element
 * event list. An Error at any step is carried forward in place of events, and no step here changes
 * the state; each only threads it on. The same time-to-event mapping is also given for
 * EmployeeDetailsAccessUpdated, built from the command's aog value.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;

#nullable disable
namespace GarteNex.T.Access;
#nullable enable

public static partial class CommandModule
{
    /// <summary>
    /// Takes away calling numbers outside the system: a check that always passes, then one CallToExternalNumberDisabled event stamped with the environment's time.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>> disableCallToExternalNumber<b, a>() =>
        new CommandExecution<CommandExecutionEnvironment<a>, b, ExecutionError, FSharpList<Event>>(
            new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, ExecutionError>>>(
                new DisableCallToExternalNumberCheckThenExecute<b, a>(CommandExecutionBuilder.commandExecution, new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, ExecutionError>>>(new DisableCallToExternalNumberCheckReader<b, a>(new MState<b, FSharpResult<Unit, ExecutionError>>(new DisableCallToExternalNumberCheckState<b>(FSharpResult<Unit, ExecutionError>.NewOk(null))))))));

    internal sealed partial class DisableCallToExternalNumberContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// Builder passed down from DisableCallToExternalNumberCheckThenExecute when this
        /// continuation is created.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder bgs;

        /// <summary>
        /// The environment captured when the outer reader ran, so this continuation, whose only
        /// argument is Unit, can still read Now from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecutionEnvironment<a> environment;

        /// <summary>
        /// One instance is created per environment by
        /// DisableCallToExternalNumberCheckThenExecute.Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberContinuation(CommandExecution.Builder builder, CommandExecutionEnvironment<a> environment)
        {
            this.bgs = builder;
            this.environment = environment;
        }

        /// <summary>
        /// Called only from DisableCallToExternalNumberBindEventsState after the check produced Ok,
        /// so the Unit argument carries nothing. It chains EnvironmentNowReader, NowAsOkReader and
        /// CallToExternalNumberDisabledReader and applies the chain to the captured environment, so
        /// Now is read during this call, before the returned state step runs.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>> Invoke(Unit unitVar)
        {
            // A bare reader with no Result; NowAsOkReader lifts its value to Ok unconditionally,
            // so this path adds no Error of its own.
            Reader<CommandExecutionEnvironment<a>, DateTimeOffset> now = new Reader<CommandExecutionEnvironment<a>, DateTimeOffset>(EnvironmentNowReader<a>.bgu);
            CommandExecution<CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, DateTimeOffset> nowExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, DateTimeOffset>(new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>>(new NowAsOkReader<b, a>(now)));
            // Unwraps the CommandExecution back to its reader, because
            // CallToExternalNumberDisabledReader takes a bare reader.
            Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>> nowReader = nowExecution.CommandExecution;
            CommandExecution<CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, FSharpList<Event>> eventsExecution = new CommandExecution<CommandExecutionEnvironment<a>, b, CommandModule.ExecutionError, FSharpList<Event>>(new Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>>(new CallToExternalNumberDisabledReader<b, a>(nowReader)));
            Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>> eventsReader = eventsExecution.CommandExecution;
            // Runs the whole chain now against the stored environment; the state step it returns
            // is then run by the bind step with the state the check left.
            return eventsReader.Reader.Invoke(environment);
        }
    }

    /// <summary>
    /// Turns the time step into the one CallToExternalNumberDisabled event; an error from the time
    /// step passes through with no event.
    /// </summary>
    [Serializable]
    internal sealed class CallToExternalNumberDisabledReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// Source of the time step; it is invoked once per Invoke, with that call's environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>> ma;

        /// <summary>
        /// ma is stored as given; nothing is evaluated until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal CallToExternalNumberDisabledReader(Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Reads the environment eagerly through ma, then returns a state step that runs the time
        /// step only once a state is supplied.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment)
        {
            // With NowAsOkReader as ma this already reads Now, and the returned step only replays
            // that captured Ok value.
            MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>> time = ma.Reader.Invoke(environment);
            return new MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>(FuncConvert.FromFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b>>(s =>
            {
                // Threads the incoming state through the time step; the state it returns, next, is
                // handed on as is.
                var (result, next) = time.State.Invoke(s);
                // Example: a time step giving Ok(t) yields Ok([CallToExternalNumberDisabled(t)]);
                // one giving Error(e) yields Error(e), the same error retyped to the event-list
                // result.
                var events = result.IsError
                    ? FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>.NewError(result.ErrorValue)
                    : FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>.NewOk(FSharpList<Event>.Cons(Event.NewCallToExternalNumberDisabled(new CallToExternalNumberDisabledEvent(result.ResultValue)), FSharpList<Event>.Empty));
                return (events, next);
            }));
        }
    }

    /// <summary>
    /// A state step that yields a fixed result and hands the incoming state back unchanged. DisableCallToExternalNumberBindEventsState uses
    /// it to carry an error forward.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberCheckErrorState<b> : FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b>>
    {
        /// <summary>
        /// The result returned on every Invoke, whatever the state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event>, CommandModule.ExecutionError> a;

        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberCheckErrorState(FSharpResult<FSharpList<Event>, CommandModule.ExecutionError> a)
        {
            this.a = a;
        }
        /// <summary>
        /// Returning the incoming state untouched lets an error short-circuit the chain without
        /// affecting the state the caller ends with.
        /// </summary>
        public override ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            return new ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b>(a, s);
        }
    }

    /// <summary>
    /// Sequences the check step ma with the continuation famb: ma runs first, and on Ok the step
    /// that famb builds runs with the state ma left; on Error famb is skipped.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberBindEventsState<b> : FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b>>
    {
        /// <summary>
        /// Builds the second step from the check's Unit result; invoked only on success.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>> famb;

        /// <summary>
        /// The first step, the check, whose state output feeds whatever runs next.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> ma;

        /// <summary>
        /// Neither argument runs here; both are only stored.
        /// </summary>
        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberBindEventsState(FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>> famb, MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> ma)
        {
            this.famb = famb;
            this.ma = ma;
        }
        public override ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            // Runs the check first; its output state s_1, not the original s, must feed the next
            // step so any change the check makes is kept.
            var tuple = ma.State.Invoke(s);
            b s_1 = tuple.Item2;
            FSharpResult<Unit, CommandModule.ExecutionError> result = tuple.Item1;
            MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>> newResult;
            // Tag 1 is the Error case of FSharpResult; Ok is tag 0.
            if (result.Tag == 1)
            {
                CommandModule.ExecutionError error = result.ErrorValue;
                // The same error value, retyped from a Unit result to an event-list result.
                FSharpResult<FSharpList<Event>, CommandModule.ExecutionError> error2 = FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>.NewError(error);
                // Wrapped as a constant step so both branches yield an MState and go through the
                // single call below.
                newResult = new MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>(new DisableCallToExternalNumberCheckErrorState<b>(error2));
            }
            else
            {
                // famb is invoked only here, so the continuation, and with it the reading of Now,
                // never happens when the check failed.
                newResult = famb.Invoke(result.ResultValue);
            }

            MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>> mappedValue = newResult;
            // Runs the chosen step with s_1; on the error branch this gives back (Error, s_1).
            return mappedValue.State.Invoke(s_1);
        }
    }

    /// <summary>
    /// The reader form of the chain in DisableCallToExternalNumberBindEventsState. It takes the environment and yields the chained state
    /// step.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberCheckThenExecute<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// Passed to every continuation this reader creates.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder builder;

        /// <summary>
        /// Yields the check step; disableCallToExternalNumber passes a
        /// DisableCallToExternalNumberCheckReader holding Ok unit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, CommandModule.ExecutionError>>> reader;

        /// <summary>
        /// c becomes the builder field; both arguments are stored without being invoked.
        /// </summary>
        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberCheckThenExecute(CommandExecution.Builder c, Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<Unit, CommandModule.ExecutionError>>> reader)
        {
            builder = c;
            this.reader = reader;
        }
        /// <summary>
        /// Per environment, captures that environment in a fresh continuation and pairs it with the
        /// check step; nothing runs until the returned step is given a state.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment)
        {
            // A new continuation per call, so each environment gets its own continuation bound to
            // it.
            FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>> famb = new DisableCallToExternalNumberContinuation<b, a>(builder, environment);
            // ma is obtained here, but its state function only runs when the DisableCallToExternalNumberBindEventsState step is invoked.
            MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> ma = reader.Reader.Invoke(environment);
            // The bind step holds both pieces; running it with a state performs check, then
            // continuation.
            return new MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>(new DisableCallToExternalNumberBindEventsState<b>(famb, ma));
        }
    }

    /// <summary>
    /// A state step giving the fixed result a and the incoming state. disableCallToExternalNumber
    /// builds it with Ok(null), null being how the F# unit value appears in C#, so the check always
    /// passes.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberCheckState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, CommandModule.ExecutionError> a;

        /// <summary>
        /// a is fixed at construction and shared by every later Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberCheckState(FSharpResult<Unit, CommandModule.ExecutionError> a)
        {
            this.a = a;
        }
        public override ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            // State is returned unchanged, so the check leaves s_1 equal to s in the bind step.
            return new ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b>(a, s);
        }
    }

    /// <summary>
    /// Lifts a fixed state step into a reader by ignoring the environment, so this check does not
    /// depend on the environment.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberCheckReader<b, T1> : FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, CommandModule.ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> a;

        /// <summary>
        /// The step a is held as given and returned on every call.
        /// </summary>
        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberCheckReader(MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> a)
        {
            this.a = a;
        }
        public override MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<T1> _arg1)
        {
            // The same instance is returned for every environment.
            return a;
        }
    }

    /// <summary>
    /// Same shape as DisableCallToExternalNumberCheckState: fixed Unit result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberReturnUnitState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b>>
    {
        /// <summary>
        /// Result given back on every Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, CommandModule.ExecutionError> a;

        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberReturnUnitState(FSharpResult<Unit, CommandModule.ExecutionError> a)
        {
            this.a = a;
        }
        /// <summary>
        /// The incoming state is returned as is, so a step placed after this one receives the same
        /// state it would have received without it.
        /// </summary>
        public override ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            return new ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b>(a, s);
        }
    }

    /// <summary>
    /// Same shape as DisableCallToExternalNumberCheckReader: a constant reader that ignores the environment.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberReturnUnitReader<b, T1> : FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// Step returned for any environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> a;

        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberReturnUnitReader(MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> a)
        {
            this.a = a;
        }
        public override MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<T1> _arg1)
        {
            return a;
        }
    }

    /// <summary>
    /// Same shape as DisableCallToExternalNumberCheckState: fixed Unit result, state unchanged.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberEmptyUnitState<b> : FSharpFunc<b, ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b>>
    {
        /// <summary>
        /// Result given back on every Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<Unit, CommandModule.ExecutionError> a;

        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberEmptyUnitState(FSharpResult<Unit, CommandModule.ExecutionError> a)
        {
            this.a = a;
        }
        public override ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            return new ValueTuple<FSharpResult<Unit, CommandModule.ExecutionError>, b>(a, s);
        }
    }

    /// <summary>
    /// Same shape as DisableCallToExternalNumberCheckReader: a constant reader that ignores the environment.
    /// </summary>
    [Serializable]
    internal sealed class DisableCallToExternalNumberEmptyUnitReader<b, T1> : FSharpFunc<CommandExecutionEnvironment<T1>, MState<b, FSharpResult<Unit, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// Step returned for any environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> a;

        [DebuggerNonUserCode]
        internal DisableCallToExternalNumberEmptyUnitReader(MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> a)
        {
            this.a = a;
        }
        public override MState<b, FSharpResult<Unit, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<T1> _arg1)
        {
            return a;
        }
    }

    /// <summary>
    /// A plain function from the environment to its Now; it has no Result or state of its own, so
    /// NowAsOkReader wraps it before it joins the chain.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentNowReader<a> : FSharpFunc<CommandExecutionEnvironment<a>, DateTimeOffset>
    {
        [DebuggerNonUserCode]
        internal EnvironmentNowReader()
        {
        }

        /// <summary>
        /// Whatever Now gives at the moment of this call becomes the event time.
        /// </summary>
        public override DateTimeOffset Invoke(CommandExecutionEnvironment<a> commandExecutionEnvironment)
        {
            return commandExecutionEnvironment.Now;
        }

        /// <summary>
        /// EnvironmentNowReader has no fields, so one shared instance per type argument serves every call.
        /// </summary>
        internal static readonly EnvironmentNowReader<a> bgu = new EnvironmentNowReader<a>();
    }

    /// <summary>
    /// State step with a fixed time result; the time is frozen when the step is built, so running
    /// it repeatedly returns the same time.
    /// </summary>
    [Serializable]
    internal sealed class NowAsOkState<b> : FSharpFunc<b, ValueTuple<FSharpResult<DateTimeOffset, CommandModule.ExecutionError>, b>>
    {
        /// <summary>
        /// Always an Ok value in the shown code, as NowAsOkReader only builds it from NewOk.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<DateTimeOffset, CommandModule.ExecutionError> a;

        [DebuggerNonUserCode]
        internal NowAsOkState(FSharpResult<DateTimeOffset, CommandModule.ExecutionError> a)
        {
            this.a = a;
        }
        public override ValueTuple<FSharpResult<DateTimeOffset, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            // Hands the state back unchanged next to the frozen time.
            return new ValueTuple<FSharpResult<DateTimeOffset, CommandModule.ExecutionError>, b>(a, s);
        }
    }

    /// <summary>
    /// Lifts the plain time reader into the command-execution shape: environment in, state step
    /// with a Result out.
    /// </summary>
    [Serializable]
    internal sealed class NowAsOkReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, DateTimeOffset> ma;

        /// <summary>
        /// Any reader returning a DateTimeOffset works here; the continuation supplies
        /// EnvironmentNowReader.
        /// </summary>
        [DebuggerNonUserCode]
        internal NowAsOkReader(Reader<CommandExecutionEnvironment<a>, DateTimeOffset> ma)
        {
            this.ma = ma;
        }
        public override MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment)
        {
            // The clock is read here, when the reader runs, not later when the state step runs.
            DateTimeOffset time = ma.Reader.Invoke(environment);
            // Always Ok, so for steps fed by this reader the downstream Error branches are not
            // taken.
            FSharpResult<DateTimeOffset, CommandModule.ExecutionError> result = FSharpResult<DateTimeOffset, CommandModule.ExecutionError>.NewOk(time);
            return new MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>(new NowAsOkState<b>(result));
        }
    }

    /// <summary>
    /// Maps a time step into one EmployeeDetailsAccessUpdated event built from command.aog and the
    /// time; an Error passes through with no event.
    /// </summary>
    [Serializable]
    internal sealed class EmployeeDetailsAccessUpdatedState<b> : FSharpFunc<b, ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b>>
    {
        /// <summary>
        /// Supplies the aog value placed into the event.
        /// </summary>
        public EnableEmployeeDetailsAccessCommand command;

        /// <summary>
        /// The time step run first on each Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>> state;

        [DebuggerNonUserCode]
        internal EmployeeDetailsAccessUpdatedState(EnableEmployeeDetailsAccessCommand command, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>> state)
        {
            this.command = command;
            this.state = state;
        }
        public override ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b> Invoke(b s)
        {
            // Runs the time step with the incoming state; its output state t is returned on both
            // branches.
            var tuple = state.State.Invoke(s);
            FSharpResult<DateTimeOffset, CommandModule.ExecutionError> result = tuple.Item1;
            var t = tuple.Item2;
            FSharpResult<FSharpList<Event>, CommandModule.ExecutionError> mappedResult;
            // Tag 1 is the Error case; the error is carried over unchanged.
            if (result.Tag == 1)
            {
                CommandModule.ExecutionError error = result.ErrorValue;
                mappedResult = FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>.NewError(error);
            }
            else
            {
                DateTimeOffset time = result.ResultValue;
                // Example: a time step giving Ok(t) yields
                // Ok([EmployeeDetailsAccessUpdated(command.aog, t)]), a one-element list.
                mappedResult = FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>.NewOk(FSharpList<Event>.Cons(Event.NewEmployeeDetailsAccessUpdated(new EmployeeDetailsAccessUpdatedEvent(command.aog, time)), FSharpList<Event>.Empty));
            }
            // Pairs the mapped result with t, the state left by the time step.
            return new ValueTuple<FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>, b>(mappedResult, t);
        }
    }

    /// <summary>
    /// The reader form of EmployeeDetailsAccessUpdatedState. The environment is read once, and the resulting time step is shared
    /// with EmployeeDetailsAccessUpdatedState.
    /// </summary>
    [Serializable]
    internal sealed class EmployeeDetailsAccessUpdatedReader<b, a> : FSharpFunc<CommandExecutionEnvironment<a>, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// Passed unchanged into each EmployeeDetailsAccessUpdatedState this reader builds.
        /// </summary>
        public EnableEmployeeDetailsAccessCommand command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>> ma;

        /// <summary>
        /// Stores the command and the time reader; nothing runs until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal EmployeeDetailsAccessUpdatedReader(EnableEmployeeDetailsAccessCommand command, Reader<CommandExecutionEnvironment<a>, MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>>> ma)
        {
            this.command = command;
            this.ma = ma;
        }
        /// <summary>
        /// Evaluates ma against the environment once, then defers the mapping to the returned state
        /// step.
        /// </summary>
        public override MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>> Invoke(CommandExecutionEnvironment<a> environment)
        {
            MState<b, FSharpResult<DateTimeOffset, CommandModule.ExecutionError>> state = ma.Reader.Invoke(environment);
            // The command and the time step are both handed over, so the event is built only when
            // a state is supplied.
            return new MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>(new EmployeeDetailsAccessUpdatedState<b>(command, state));
        }
    }

    [Serializable]
    internal sealed partial class EnableEmployeeDetailsAccessContinuation<b, a> : FSharpFunc<Unit, MState<b, FSharpResult<FSharpList<Event>, CommandModule.ExecutionError>>>
    {
        /// <summary>
        /// The command whose data the later event uses.
        /// </summary>
        public EnableEmployeeDetailsAccessCommand command;

        /// <summary>
        /// Builder captured alongside the command and environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecution.Builder bgv;

        /// <summary>
        /// Environment captured so a step receiving only Unit can still read from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandExecutionEnvironment<a> environment;

        /// <summary>
        /// Stores command, builder and environment; no step runs at construction.
        /// </summary>
        [DebuggerNonUserCode]
        internal EnableEmployeeDetailsAccessContinuation(EnableEmployeeDetailsAccessCommand command, CommandExecution.Builder c, CommandExecutionEnvironment<a> environment)
        {
            this.command = command;
            bgv = c;
            this.environment = environment;
        }
    }
}
