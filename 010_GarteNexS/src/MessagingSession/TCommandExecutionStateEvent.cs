/*
 * Decides what a messaging-session command yields as a list of events, given the session's current
 * state. Execute branches on the command's tag and inspects the state right away. From that it
 * builds small executions with fixed results: an Ok or error guard, the open session, or a clock
 * read from the environment. Each piece goes through FromReader into the shared execution type and
 * is handed, with the command's message where there is one, to a closure that combines them. The
 * struct has no fields, and its comparison and equality members treat all instances alike.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using MessagingSessionFunctions;
using Env = GarteNex.Platform.Domain.CommandExecutionEnvironment<Microsoft.FSharp.Core.Unit>;
using ExecState = GarteNex.Platform.Domain.CommandExecutionState;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.S.MessagingSession.Command.ExecutionError>;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Declares no fields, so any instance can stand for any other; the comparison and equality members
/// below answer without reading the other value.
/// </summary>
[Serializable]
public readonly struct TCommandExecutionStateEvent<Direction, Operator> : IEquatable<TCommandExecutionStateEvent<Direction, Operator>>, IStructuralEquatable, IComparable<TCommandExecutionStateEvent<Direction, Operator>>, IComparable, IStructuralComparable, ICommandExecutionStateEvent<State<Direction, Operator>, Event<Direction, Operator>, Command<Direction, Operator>, Platform.Domain.CommandExecutionEnvironment<Microsoft.FSharp.Core.Unit>, Platform.Domain.CommandExecutionState, Command.ExecutionError, TStateEvent<Direction, Operator>, TCommandExecutionStateEvent<Direction, Operator>>
{
    /// <summary>
    /// Any two instances are equal, so the order is 0 for every pair.
    /// </summary>
    public int CompareTo(TCommandExecutionStateEvent<Direction, Operator> obj)
    {
        return 0;
    }

    public int CompareTo(object obj)
    {
        // Unboxes obj first, so a null or a boxed value of another type throws here instead of
        // giving a result.
        return this.CompareTo((TCommandExecutionStateEvent<Direction, Operator>)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // A null or wrong-typed argument throws at this cast before 0 is returned, just as in the
        // untyped overload.
        var tobj = (TCommandExecutionStateEvent<Direction, Operator>)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // A constant hash keeps hashing consistent with every instance being equal.
        return 0;
    }

    public override int GetHashCode()
    {
        // Goes through the comparer overload with F#'s generic equality comparer, so both hash
        // paths agree.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(TCommandExecutionStateEvent<Direction, Operator> obj, IEqualityComparer comp)
    {
        // True for every pair, matching the zero from CompareTo.
        return true;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Null and values of other types give false here rather than throwing, unlike
        // CompareTo(object).
        if (obj is TCommandExecutionStateEvent<Direction, Operator> @typed)
        {
            return Equals(@typed, comp);
        }
        return false;
    }

    public bool Equals(TCommandExecutionStateEvent<Direction, Operator> obj)
    {
        // Same answer as the comparer overload: all instances are equal.
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj is TCommandExecutionStateEvent<Direction, Operator> @typed)
        {
            return Equals(@typed);
        }
        return false;
    }

    /// <summary>
    /// Wraps a function from environment to state computation in a Reader and then in
    /// CommandExecution. Every branch builds its parts through here so they share one execution
    /// type.
    /// </summary>
    private static CommandExecution<Env, ExecState, Command.ExecutionError, T> FromReader<T>(FSharpFunc<Env, MState<ExecState, FSharpResult<T, Command.ExecutionError>>> run)
    {
        return new CommandExecution<Env, ExecState, Command.ExecutionError, T>(new Reader<Env, MState<ExecState, FSharpResult<T, Command.ExecutionError>>>(run));
    }

    /// <summary>
    /// The state is only read to pick fixed results; the returned execution yields the events or an
    /// ExecutionError once it is run.
    /// </summary>
    public static CommandExecution<CommandExecutionEnvironment<Microsoft.FSharp.Core.Unit>, CommandExecutionState, Command.ExecutionError, FSharpList<Event<Direction, Operator>>> Execute(State<Direction, Operator> state, Command<Direction, Operator> command)
    {
        switch (command.Tag)
        {
            case Command<Direction, Operator>.Tags.OpenAndAssign:
            // default shares this block, so a tag matched by no other case is treated as
            // OpenAndAssign, and the cast below then decides whether it goes through.
            default:
            {
                var message = ((Command<Direction, Operator>.OpenAndAssign)command).item;
                // The guard is fixed now from the state: an Open session gives Error AlreadyOpen,
                // and any other state gives Ok unit. For example, a second open command finds Open
                // and gets the error.
                var guard = state is State<Direction, Operator>.Open
                    ? FromReader(new FunctionClosures.ReturnAlreadyOpenStateFunc(new MState<ExecState, UnitResult>(new FunctionClosures.ReturnAlreadyOpenFunc(UnitResult.NewError(Command.ExecutionError.AlreadyOpen)))))
                    : FromReader(new FunctionClosures.ReturnUnitStateFunc(new MState<ExecState, UnitResult>(new FunctionClosures.ReturnOkUnitFunc(UnitResult.NewOk(null)))));
                // The time is a Reader over the environment, so it is read when the execution runs
                // rather than when Execute is called.
                var now = FromReader(new FunctionClosures.ReturnTimeStateFunc(new Reader<Env, DateTimeOffset>(FunctionClosures.TimeSource.Instance)));
                // Message, guard and clock go to one closure that composes them into the event
                // list.
                return FromReader(new FunctionClosures.OpenAndAssignFunc<Direction, Operator>(message, guard.CommandExecution, now.CommandExecution));
            }
            // Opens without a handler: it has the same AlreadyOpen guard as case 0, and its message
            // carries the direction to open in.
            case Command<Direction, Operator>.Tags.Open:
            {
                var message = ((Command<Direction, Operator>.Open)command).item;
                var guard = state is State<Direction, Operator>.Open
                    ? FromReader(new FunctionClosures.ReturnAlreadyOpenClosedStateFunc(new MState<ExecState, UnitResult>(new FunctionClosures.ReturnAlreadyOpenClosedFunc(UnitResult.NewError(Command.ExecutionError.AlreadyOpen)))))
                    : FromReader(new FunctionClosures.ReturnUnitClosedStateFunc(new MState<ExecState, UnitResult>(new FunctionClosures.ReturnOkUnitClosedFunc(UnitResult.NewOk(null)))));
                // Same clock pattern as the first branch: the time comes from the environment at
                // run time.
                var now = FromReader(new FunctionClosures.ReturnCurrentTimeStateFunc(new Reader<Env, DateTimeOffset>(FunctionClosures.CurrentTimeSource.Instance)));
                return FromReader(new FunctionClosures.CombineResultsFunc<Direction, Operator>(message, guard.CommandExecution, now.CommandExecution));
            }
            case Command<Direction, Operator>.Tags.AssignOperator:
            {
                var message = ((Command<Direction, Operator>.AssignOperator)command).item;
                // The execution builder is handed to the closure together with the message and the
                // session lookup.
                var builder = CommandExecutionBuilder.commandExecution;
                // Open yields Ok carrying the open session's data; any other state yields Error
                // Closed, so assigning on a closed session fails.
                var session = state is State<Direction, Operator>.Open open
                    ? FromReader(new FunctionClosures.ReturnOpenSessionReaderFunc<Direction, Operator>(new MState<ExecState, FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>>(new FunctionClosures.ReturnOpenSessionFunc<Direction, Operator>(FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>.NewOk(open.item)))))
                    : FromReader(new FunctionClosures.ReturnClosedSessionStateFunc<Direction, Operator>(new MState<ExecState, FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>>(new FunctionClosures.ReturnClosedSessionFunc<Direction, Operator>(FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>.NewError(Command.ExecutionError.Closed)))));
                // Reads no time here, unlike the open and close branches; the assignment takes it
                // from the environment once the open session is found.
                return FromReader(new FunctionClosures.AssignOperatorFunc<Direction, Operator>(message, builder, session.CommandExecution));
            }
            case Command<Direction, Operator>.Tags.RevokeOperator:
            {
                var message = ((Command<Direction, Operator>.RevokeOperator)command).item;
                var builder = CommandExecutionBuilder.commandExecution;
                // Same lookup as the assignment branch: the open session's data, or Error Closed
                // for any other state.
                var session = state is State<Direction, Operator>.Open open
                    ? FromReader(new FunctionClosures.OpenSessionStateSource<Direction, Operator>(new MState<ExecState, FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>>(new FunctionClosures.PairResultWithState<Direction, Operator>(FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>.NewOk(open.item)))))
                    : FromReader(new FunctionClosures.OpenSessionStateProvider<Direction, Operator>(new MState<ExecState, FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>>(new FunctionClosures.ReturnClosedErrorSessionFunc<Direction, Operator>(FSharpResult<OpenSession<Direction, Operator>, Command.ExecutionError>.NewError(Command.ExecutionError.Closed)))));
                // Receives the builder, the message and the lookup in the same way the assignment
                // branch does.
                return FromReader(new FunctionClosures.RevokeOperatorFunc<Direction, Operator>(message, builder, session.CommandExecution));
            }
            case Command<Direction, Operator>.Tags.Close:
            {
                // The reverse of the open guard: Ok only when already Open, Error Closed
                // otherwise, so a second close fails.
                var guard = state is State<Direction, Operator>.Open
                    ? FromReader(new FunctionClosures.ReturnOpenUnitReaderFunc(new MState<ExecState, UnitResult>(new FunctionClosures.ReturnOpenUnitFunc(UnitResult.NewOk(null)))))
                    : FromReader(new FunctionClosures.ReturnClosedUnitReaderFunc(new MState<ExecState, UnitResult>(new FunctionClosures.ReturnClosedUnitFunc(UnitResult.NewError(Command.ExecutionError.Closed)))));
                var now = FromReader(new FunctionClosures.ReturnTimeReaderFunc(new Reader<Env, DateTimeOffset>(FunctionClosures.TimeSourceUtc.Instance)));
                // Close carries no message, so only the guard and the clock are combined.
                return FromReader(new FunctionClosures.ListCombineFunc<Direction, Operator>(guard.CommandExecution, now.CommandExecution));
            }
        }
    }
}
