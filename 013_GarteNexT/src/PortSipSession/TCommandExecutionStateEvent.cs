/*
 * Supplies a field-less value type that binds the call-session state, event, command and execution
 * types into one ICommandExecutionStateEvent instantiation, with command execution handed to
 * CommandModule.execute. Because the struct holds no data, ordering always yields zero, structural
 * equality always holds and hashing yields zero.
 */
namespace GarteNex.T.PortSipSession;

using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.T.CallSession;

[Serializable]
public readonly record struct TCommandExecutionStateEvent
    : IComparable<TCommandExecutionStateEvent>,
      IComparable,
      IStructuralEquatable,
      IStructuralComparable,
      ICommandExecutionStateEvent<
              GarteNex.T.CallSession.State<Error, Call, Context>,
              Event,
              Command,
              CommandExecutionEnvironment<Unit>,
              CommandExecutionState,
              Unit,
              TStateEvent,
              TCommandExecutionStateEvent
              >
{
    public int CompareTo(TCommandExecutionStateEvent other) => 0;

    /// <summary>
    /// A boxed value of another type throws InvalidCastException, and null throws
    /// NullReferenceException when unboxed.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TCommandExecutionStateEvent)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (TCommandExecutionStateEvent)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp) => 0;

    /// <summary>
    /// Goes through the structural overload with F#'s generic comparer, so the hash is always 0,
    /// matching the Equals overloads that report every instance equal.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TCommandExecutionStateEvent obj, IEqualityComparer comp) => true;

    /// <summary>
    /// Null or any other type yields false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
        => obj is TCommandExecutionStateEvent other && Equals(other, comp);

    /// <summary>
    /// Executes a command and returns a command execution.
    /// </summary>
    /// <param name="state"> The current call session state. </param>
    /// <param name="command"> The command to execute. </param>
    public static CommandExecution<CommandExecutionEnvironment<Unit>, CommandExecutionState, Unit, FSharpList<Event>> Execute(
        GarteNex.T.CallSession.State<Error, Call, Context> state
        , Command command)
        => CommandModule.execute<Unit, CommandExecutionState>(state, command);
}
