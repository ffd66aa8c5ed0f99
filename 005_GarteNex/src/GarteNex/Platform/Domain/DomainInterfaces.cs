/*
 * Declares self-typed interfaces whose members are all static abstract. Implementations are
 * therefore resolved through generic constraints on the type, not through instances. A state-event
 * type supplies a starting state and a reducer. A command type links itself to one state-event
 * type over the same State and Event, and turns a state plus a command into a command execution
 * that yields a list of events.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IStateEvent<State, Event, T> where T : IStateEvent<State, Event, T>
    {
        static abstract State InitialState { get; }
        /// <summary>
        /// Takes the current state and one event, and returns the state that follows.
        /// </summary>
        static abstract State Reducer(State state, Event @event);
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IVersion<Version> where Version : IVersion<Version>
    {
        static abstract Version Initial { get; }
        static abstract Version Successor(Version version);
        /// <summary>
        /// The result is a long rather than an int.
        /// </summary>
        static abstract long Compare(Version leftVersion, Version rightVersion);
        static abstract Version Hydrate(Version version, Version informativeVersion);
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IMonoid<Monoid> where Monoid : IMonoid<Monoid>
    {
        static abstract Monoid Empty { get; }
        static abstract Monoid Append(Monoid m1, Monoid m2);
    }

    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface ICommandExecutionStateEvent<State, Event, Command, CommandExecutionEnvironment, CommandExecutionState, CommandExecutionError, IStateEvent, T>
        where IStateEvent : global::GarteNex.Platform.Domain.IStateEvent<State, Event, IStateEvent>
        where T : ICommandExecutionStateEvent<State, Event, Command, CommandExecutionEnvironment, CommandExecutionState, CommandExecutionError, IStateEvent, T>
    {
        /// <summary>
        /// Events come back inside CommandExecution, so the environment, execution state and error
        /// types travel along with them.
        /// </summary>
        static abstract CommandExecution<CommandExecutionEnvironment, CommandExecutionState, CommandExecutionError, FSharpList<Event>> Execute(State state, Command command);
    }
}
