/*
 * Turns an operator command into a deferred execution: execute checks the rules against the state
 * it is handed and builds a Reader that, given an environment, yields a state step producing
 * either a list of events or an ExecutionError. For adding a direction or a centre and for
 * removing a group, ensure decides the check when the execution is built and now supplies the
 * time; CheckedEventReader gives both steps the same environment, and CheckedEventStep runs the
 * check before the time step, threading the state through both. Enabling, disabling and removing a
 * direction start from DirectionCommands.addedDirection, whose execution feeds the later steps.
 * Nothing runs until the returned CommandExecution is applied to an environment and a state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.S.Operator;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Command
{
    /// <summary>
    /// Why Command.execute refused a command: a direction that is not there or is already in the
    /// asked state, a centre that is already there, or a group that is not there.
    /// </summary>
    [Serializable]
    [Struct]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct ExecutionError : IEquatable<ExecutionError>, IStructuralEquatable, IComparable<ExecutionError>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These values match the numbers the case properties below pass to the constructor, and
        /// CompareTo orders cases by them.
        /// </summary>
        public static class Tags
        {
            public const int NoDirection = 0;
            public const int DirectionAlreadyAdded = 1;
            public const int DirectionAlreadyEnabled = 2;
            public const int DirectionAlreadyDisabled = 3;
            public const int CentreAlreadyAdded = 4;
            public const int NoGroup = 5;
        }

        /// <summary>
        /// The only field, so the number alone identifies a case, and default(ExecutionError) has
        /// tag 0, which is NoDirection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExecutionError))]
        [DebuggerNonUserCode]
        internal ExecutionError(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Each case property builds a new value on every read; because equality is by tag alone,
        /// two reads of one case still compare equal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExecutionError NoDirection => new(0);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ExecutionError DirectionAlreadyAdded => new(1);

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ExecutionError DirectionAlreadyEnabled => new(2);

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ExecutionError DirectionAlreadyDisabled => new(3);

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static ExecutionError CentreAlreadyAdded => new(4);

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static ExecutionError NoGroup => new(5);

        /// <summary>
        /// Each test is a plain tag comparison; exactly one of them is true for any value.
        /// </summary>
        public bool IsNoDirection => _tag == 0;
        public bool IsDirectionAlreadyAdded => _tag == 1;
        public bool IsDirectionAlreadyEnabled => _tag == 2;
        public bool IsDirectionAlreadyDisabled => _tag == 3;
        public bool IsCentreAlreadyAdded => _tag == 4;
        public bool IsNoGroup => _tag == 5;

        /// <summary>
        /// Called by the DebuggerDisplay attribute on the struct to show a value in the debugger.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, ExecutionError>("%+A")).Invoke(this);

        /// <summary>
        /// Cases order by their number; no case carries data.
        /// </summary>
        public int CompareTo(ExecutionError obj) => _tag - obj._tag;

        /// <summary>
        /// A null argument throws NullReferenceException and another type throws
        /// InvalidCastException at this cast.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ExecutionError)obj);

        /// <summary>
        /// comp is ignored, since a bare tag needs no element comparer; example: NoDirection
        /// against NoGroup gives 0 - 5 = -5.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((ExecutionError)obj);

        /// <summary>
        /// The tag is the hash, so each case hashes to its own number from 0 to 5 and equal cases
        /// always share a hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(ExecutionError obj, IEqualityComparer comp) => _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) => obj is ExecutionError other && Equals(other, comp);

        public bool Equals(ExecutionError obj) => _tag == obj._tag;

        public override bool Equals(object obj) => obj is ExecutionError other && Equals(other);
    }

    [Serializable]
    internal sealed partial class EventsResultFunction<e, T1, b, c>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpResult<FSharpList<Event<T1, b, c>>, ExecutionError> Result;
    }

    internal sealed partial class RemoveGroupStep<TState, TDirection, TOther, TGroup>
    {
        public RemoveGroupCommand<TGroup> command;

        public MState<TState, FSharpResult<Unit, ExecutionError>> RemovalState;

        public MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> TimestampState;

        /// <summary>
        /// Only stores its three arguments; no check runs and no time is read here.
        /// </summary>
        internal RemoveGroupStep(
            RemoveGroupCommand<TGroup> command,
            MState<TState, FSharpResult<Unit, ExecutionError>> removalState,
            MState<TState, FSharpResult<DateTimeOffset, ExecutionError>> timestampState)
        {
            this.command = command;
            RemovalState = removalState;
            TimestampState = timestampState;
        }
    }

    /// <summary>
    /// Continuation of the enable pipeline, run with the DirectionState that was found: a direction
    /// that is already on gives DirectionAlreadyEnabled, otherwise one DirectionEnabled event.
    /// </summary>
    [Serializable]
    internal sealed class EnableDirectionStep<e, d, a, b, c> : FSharpFunc<DirectionState, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>>
    {
        public EnableDirectionCommand<a> command;

        public CommandExecution.Builder Builder;

        /// <summary>
        /// Invoke reuses this environment, so the check and the time step both see the one that was
        /// given when the direction was looked up.
        /// </summary>
        public CommandExecutionEnvironment<d> environment;

        internal EnableDirectionStep(EnableDirectionCommand<a> command, CommandExecution.Builder builder, CommandExecutionEnvironment<d> environment)
        {
            this.command = command;
            Builder = builder;
            this.environment = environment;
        }

        public override MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>> Invoke(DirectionState state)
        {
            // The check is fixed from the DirectionState at this point; Ok carries Unit, which F#
            // represents as null.
            FSharpResult<Unit, ExecutionError> check = state.isEnabled
                ? FSharpResult<Unit, ExecutionError>.NewError(ExecutionError.DirectionAlreadyEnabled)
                : FSharpResult<Unit, ExecutionError>.NewOk(null);
            // Wraps the fixed check in the same Reader-over-state shape as the time step so that
            // both can feed EnableDirectionReader.
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> checkReader =
                new Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>>(
                    new ConstantStateReader<e, d>(new MState<e, FSharpResult<Unit, ExecutionError>>(new UnitResultState<e>(check))));
            // Builds the time step in the same Reader-over-state shape, so that its DateTimeOffset
            // arrives as a result next to the check.
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader =
                new Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>>(
                    new TimeReaderState<e, d>(new Reader<CommandExecutionEnvironment<d>, DateTimeOffset>(CurrentTimeReader<d>.Instance)));
            // Run with the environment the direction lookup was given, as the disable pipeline is.
            return new EnableDirectionReader<e, d, a, b, c>(command, checkReader, timeReader).Invoke(environment);
        }
    }

    /// <summary>
    /// The Reader layer for enabling a direction. It works like CheckedEventReader, except that it
    /// builds the DirectionEnabled event from the command itself.
    /// </summary>
    [Serializable]
    internal sealed class EnableDirectionReader<e, d, a, b, c> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>>
    {
        public EnableDirectionCommand<a> command;

        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> UnitReader;

        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> TimeReader;

        internal EnableDirectionReader(
            EnableDirectionCommand<a> command,
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> unitReader,
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader)
        {
            this.command = command;
            UnitReader = unitReader;
            TimeReader = timeReader;
        }

        /// <summary>
        /// Both readers get the same environment; the DirectionEnabled event takes the command's
        /// direction and the time from the time step, and it is built only when the check is Ok.
        /// </summary>
        public override MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>> Invoke(CommandExecutionEnvironment<d> environment) =>
            new MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>(
                new CheckedEventStep<e, a, b, c>(UnitReader.Reader.Invoke(environment), TimeReader.Reader.Invoke(environment),
                    FuncConvert.FromFunc((DateTimeOffset now) => Event<a, b, c>.NewDirectionEnabled(new DirectionEnabledEvent<a>(command.directionValue, now)))));
    }

    /// <summary>
    /// Runs a check and a time step, in that order, then builds the one event from the time. As in
    /// DisableDirectionStep, both steps run and a check error wins over a time error.
    /// </summary>
    [Serializable]
    internal sealed class CheckedEventStep<e, a, b, c> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>, e>>
    {
        public MState<e, FSharpResult<Unit, ExecutionError>> UnitState;

        public MState<e, FSharpResult<DateTimeOffset, ExecutionError>> TimeState;

        public FSharpFunc<DateTimeOffset, Event<a, b, c>> NewEvent;

        internal CheckedEventStep(
            MState<e, FSharpResult<Unit, ExecutionError>> unitState,
            MState<e, FSharpResult<DateTimeOffset, ExecutionError>> timeState,
            FSharpFunc<DateTimeOffset, Event<a, b, c>> newEvent)
        {
            UnitState = unitState;
            TimeState = timeState;
            NewEvent = newEvent;
        }

        public override ValueTuple<FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>, e> Invoke(e s)
        {
            // The check runs first, on the incoming state, and the state it hands back becomes the
            // input of the time step.
            var (unitResult, afterUnit) = UnitState.State.Invoke(s);
            // The time step runs even when the check failed, so any change it makes to the state
            // is kept either way.
            var (timeResult, afterTime) = TimeState.State.Invoke(afterUnit);
            // Example: check Error(DirectionAlreadyEnabled) with time Ok(t) gives
            // Error(DirectionAlreadyEnabled); both Ok gives a one-element list holding NewEvent
            // applied to t.
            FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError> result =
                unitResult.IsError ? FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>.NewError(unitResult.ErrorValue)
                : timeResult.IsError ? FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>.NewError(timeResult.ErrorValue)
                : FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>.NewOk(
                    FSharpList<Event<a, b, c>>.Cons(NewEvent.Invoke(timeResult.ResultValue), FSharpList<Event<a, b, c>>.Empty));
            // The state after both steps is returned in every case, error or not.
            return new ValueTuple<FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>, e>(result, afterTime);
        }
    }

    /// <summary>
    /// Reader layer of CheckedEventStep: both readers get the same environment before any state step
    /// runs.
    /// </summary>
    [Serializable]
    internal sealed class CheckedEventReader<e, d, a, b, c> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>>
    {
        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> UnitReader;

        public Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> TimeReader;

        public FSharpFunc<DateTimeOffset, Event<a, b, c>> NewEvent;

        internal CheckedEventReader(
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> unitReader,
            Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> timeReader,
            FSharpFunc<DateTimeOffset, Event<a, b, c>> newEvent)
        {
            UnitReader = unitReader;
            TimeReader = timeReader;
            NewEvent = newEvent;
        }

        /// <summary>
        /// NewEvent is passed on unchanged; CheckedEventStep calls it at most once, and only when
        /// both results are Ok.
        /// </summary>
        public override MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>> Invoke(CommandExecutionEnvironment<d> environment) =>
            new MState<e, FSharpResult<FSharpList<Event<a, b, c>>, ExecutionError>>(
                new CheckedEventStep<e, a, b, c>(UnitReader.Reader.Invoke(environment), TimeReader.Reader.Invoke(environment), NewEvent));
    }

    /// <summary>
    /// A check decided from the state when the execution is built: Ok, or the given error. The
    /// state passes through unchanged.
    /// </summary>
    private static Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>> ensure<e, d>(bool condition, ExecutionError error) =>
        new Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, ExecutionError>>>(
            new ConstantStateReader<e, d>(new MState<e, FSharpResult<Unit, ExecutionError>>(new UnitResultState<e>(
                condition ? FSharpResult<Unit, ExecutionError>.NewOk(null) : FSharpResult<Unit, ExecutionError>.NewError(error)))));

    /// <summary>
    /// The time the environment gives, read when the environment is applied.
    /// </summary>
    private static Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>> now<e, d>() =>
        new Reader<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, ExecutionError>>>(
            new DateTimeReaderMapper<e, d>(new Reader<CommandExecutionEnvironment<d>, DateTimeOffset>(NowSelector<d>.Instance)));

    /// <summary>
    /// Turns a command into a deferred execution that yields its events. The rules are checked
    /// against the `state` argument; the time of the events is the environment's Now.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<Service>, TState, ExecutionError, FSharpList<Event<Direction, Centre, Group>>> execute<Direction, Centre, Group, Service, TState>(
        State<Direction, Centre, Group> state,
        Command<Direction, Centre, Group> command)
    {
        // Each case below assigns this exactly once; RemoveGroup is handled by the default branch.
        Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>> reader;
        // Dispatches by Tag, then reaches the matching case type through a cast.
        switch (command.Tag)
        {
            case Command<Direction, Centre, Group>.Tags.AddDirection:
            {
                // Example: if state.directions already has this direction as a key, ensure gets
                // false and the execution yields Error(DirectionAlreadyAdded) instead of a
                // DirectionAdded event.
                var add = ((Command<Direction, Centre, Group>.AddDirection)command).item;
                // A direction that is already there, enabled or not, is refused.
                reader = new Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>>(
                    new CheckedEventReader<TState, Service, Direction, Centre, Group>(
                        ensure<TState, Service>(!state.directions.ContainsKey(add.directionValue), ExecutionError.DirectionAlreadyAdded),
                        now<TState, Service>(),
                        FuncConvert.FromFunc((DateTimeOffset time) => Event<Direction, Centre, Group>.NewDirectionAdded(new DirectionAddedEvent<Direction>(add.directionValue, time)))));
                break;
            }
            case Command<Direction, Centre, Group>.Tags.EnableDirection:
            {
                var enable = ((Command<Direction, Centre, Group>.EnableDirection)command).item;
                // Looked up in the same state that execute was given, with the environment and
                // state types passed through so the lookup can run inside this execution.
                var direction = DirectionCommands.addedDirection<Direction, Centre, Group, CommandExecutionEnvironment<Service>, TState>(state, enable.directionValue);
                // Hands the command, the shared builder and the lookup's execution to
                // EnableDirectionFunction, which this Reader wraps.
                reader = new Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>>(
                    new EnableDirectionFunction<TState, Service, Direction, Centre, Group>(enable, CommandExecutionBuilder.commandExecution, direction.CommandExecution));
                break;
            }
            case Command<Direction, Centre, Group>.Tags.DisableDirection:
            {
                var disable = ((Command<Direction, Centre, Group>.DisableDirection)command).item;
                // Uses the same lookup call as enabling, so a given direction is found or missed
                // in the same way by both commands.
                var direction = DirectionCommands.addedDirection<Direction, Centre, Group, CommandExecutionEnvironment<Service>, TState>(state, disable.directionValue);
                reader = new Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>>(
                    new DisableDirectionEnvironmentFunc<TState, Service, Direction, Centre, Group>(disable, CommandExecutionBuilder.commandExecution, direction.CommandExecution));
                break;
            }
            case Command<Direction, Centre, Group>.Tags.RemoveDirection:
            {
                var remove = ((Command<Direction, Centre, Group>.RemoveDirection)command).item;
                var direction = DirectionCommands.addedDirection<Direction, Centre, Group, CommandExecutionEnvironment<Service>, TState>(state, remove.directionValue);
                // Unlike enabling and disabling, this case gets a now() time step directly and is
                // not given the builder.
                reader = new Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>>(
                    new RemoveDirectionReaderFunc<TState, Service, Direction, Centre, Group>(remove, direction.CommandExecution, now<TState, Service>()));
                break;
            }
            case Command<Direction, Centre, Group>.Tags.AddCentre:
            {
                var add = ((Command<Direction, Centre, Group>.AddCentre)command).item;
                // Tests membership in state.centres; a centre that is already there yields
                // Error(CentreAlreadyAdded) and no event.
                reader = new Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>>(
                    new CheckedEventReader<TState, Service, Direction, Centre, Group>(
                        ensure<TState, Service>(!state.centres.Contains(add.centreValue), ExecutionError.CentreAlreadyAdded),
                        now<TState, Service>(),
                        FuncConvert.FromFunc((DateTimeOffset time) => Event<Direction, Centre, Group>.NewCentreAdded(new CentreAddedEvent<Centre>(add.centreValue, time)))));
                break;
            }
            // Every tag not matched above is treated as RemoveGroup; for any other case the cast
            // throws InvalidCastException.
            default:
            {
                var remove = ((Command<Direction, Centre, Group>.RemoveGroup)command).item;
                reader = new Reader<CommandExecutionEnvironment<Service>, MState<TState, FSharpResult<FSharpList<Event<Direction, Centre, Group>>, ExecutionError>>>(
                    new RemoveGroupExecution<TState, Service, Direction, Centre, Group>(
                        remove, ensure<TState, Service>(state.groups.Contains(remove.xa), ExecutionError.NoGroup), now<TState, Service>()));
                break;
            }
        }
        // Only wraps the reader; no check result or time is read until the execution is run.
        return new CommandExecution<CommandExecutionEnvironment<Service>, TState, ExecutionError, FSharpList<Event<Direction, Centre, Group>>>(reader);
    }
}
