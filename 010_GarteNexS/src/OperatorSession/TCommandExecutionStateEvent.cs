/*
 * Binds the operator-session State, Event and Command types into one ICommandExecutionStateEvent
 * implementation whose real work is the static Execute. The struct holds no fields, so all its
 * instances are interchangeable: comparisons return 0, Equals returns true for any instance of
 * this type, and hashes are 0. Execute passes state and command to Command.execute and returns the
 * CommandExecution that yields a list of events.
 */
namespace GarteNex.S.OperatorSession;

using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

[Serializable]
public readonly struct TCommandExecutionStateEvent<Episode, Approver> : IEquatable<TCommandExecutionStateEvent<Episode, Approver>>, IStructuralEquatable, IComparable<TCommandExecutionStateEvent<Episode, Approver>>, IComparable, IStructuralComparable,
    ICommandExecutionStateEvent<State<Episode, Approver>, Event<Episode, Approver>, Command<Episode, Approver>, CommandExecutionEnvironment<Unit>, CommandExecutionState, Command.ExecutionError, TStateEvent<Episode, Approver>, TCommandExecutionStateEvent<Episode, Approver>>
{
    /// <summary>
    /// With no fields to compare, all instances rank equal, which keeps ordering consistent with
    /// Equals and GetHashCode.
    /// </summary>
    public int CompareTo(TCommandExecutionStateEvent<Episode, Approver> other)
    {
        return 0;
    }

    public int CompareTo(object obj)
    {
        // The cast throws for a value of another type or null, whereas Equals(object) returns
        // false.
        return CompareTo((TCommandExecutionStateEvent<Episode, Approver>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        TCommandExecutionStateEvent<Episode, Approver> other = (TCommandExecutionStateEvent<Episode, Approver>)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // A constant hash matches the rule that every instance is equal.
        return 0;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(TCommandExecutionStateEvent<Episode, Approver> other, IEqualityComparer comp)
    {
        return true;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is TCommandExecutionStateEvent<Episode, Approver> other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public static CommandExecution<CommandExecutionEnvironment<Unit>, CommandExecutionState, Command.ExecutionError, FSharpList<Event<Episode, Approver>>> Execute(State<Episode, Approver> state, Command<Episode, Approver> command)
    {
        // Approver fills two of the type arguments, and the environment payload is fixed to Unit,
        // matching CommandExecutionEnvironment<Unit> in the implemented interface.
        return Command.execute<Episode, Approver, Approver, Unit, CommandExecutionState>(state, command);
    }

    public bool Equals(TCommandExecutionStateEvent<Episode, Approver> other)
    {
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj is TCommandExecutionStateEvent<Episode, Approver> other)
        {
            // Any non-null boxed instance of this type is equal; other types fall through to
            // false.
            return Equals(other);
        }
        return false;
    }
}
