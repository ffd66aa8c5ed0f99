using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Carries no data; it supplies the state of a conversation that was never opened and the step
/// that applies one event. Every instance equals every other.
/// </summary>
[Serializable]
[Struct]
public readonly struct TStateEvent<Direction, Operator> : IEquatable<TStateEvent<Direction, Operator>>, IStructuralEquatable, IComparable<TStateEvent<Direction, Operator>>, IComparable, IStructuralComparable,
    IStateEvent<State<Direction, Operator>, Event<Direction, Operator>, TStateEvent<Direction, Operator>>
{
    public static State<Direction, Operator> InitialState =>
        State<Direction, Operator>.NewClosed(new ClosedSession<Direction, Operator>(FSharpValueOption<OpenSession<Direction, Operator>>.None));

    /// <summary>
    /// Opening starts a session with no operator; operators are added and taken off one by one, and
    /// the last one taken off leaves the session waiting, in the direction given if any. Closing
    /// keeps the session as it was. An event that does not fit the state leaves it as it is.
    /// </summary>
    public static State<Direction, Operator> Reducer(State<Direction, Operator> state, Event<Direction, Operator> @event)
    {
        switch (@event)
        {
            case Event<Direction, Operator>.BecameOpen becameOpen:
                return State<Direction, Operator>.NewOpen(new OpenSession<Direction, Operator>(
                    becameOpen.item.Direction,
                    SessionOperatorsStatus<Direction, Operator>.NewAssignable(new AssignableSessionOperatorsStatus<Direction>(FSharpValueOption<Direction>.None)),
                    becameOpen.item.Time));
            case Event<Direction, Operator>.OperatorAssigned operatorAssigned when state is State<Direction, Operator>.Open open:
            {
                FSharpSet<Operator> operators = open.item.operatorsStatus is SessionOperatorsStatus<Direction, Operator>.Assigned assigned
                    ? assigned.item.operators.Add(operatorAssigned.item.Operator)
                    : SetModule.Singleton(operatorAssigned.item.Operator);
                return State<Direction, Operator>.NewOpen(new OpenSession<Direction, Operator>(
                    open.item.direction, SessionOperatorsStatus<Direction, Operator>.NewAssigned(new AssignedSessionOperatorsStatus<Operator>(operators)), open.item.time));
            }
            case Event<Direction, Operator>.OperatorRevoked operatorRevoked
                when state is State<Direction, Operator>.Open open && open.item.operatorsStatus is SessionOperatorsStatus<Direction, Operator>.Assigned assigned:
            {
                FSharpSet<Operator> operators = assigned.item.operators.Remove(operatorRevoked.item.Operator);
                SessionOperatorsStatus<Direction, Operator> status = operators.IsEmpty
                    ? SessionOperatorsStatus<Direction, Operator>.NewAssignable(new AssignableSessionOperatorsStatus<Direction>(operatorRevoked.item.SpecifiedDirection))
                    : SessionOperatorsStatus<Direction, Operator>.NewAssigned(new AssignedSessionOperatorsStatus<Operator>(operators));
                return State<Direction, Operator>.NewOpen(new OpenSession<Direction, Operator>(open.item.direction, status, open.item.time));
            }
            case Event<Direction, Operator>.Closed when state is State<Direction, Operator>.Open open:
                return State<Direction, Operator>.NewClosed(new ClosedSession<Direction, Operator>(FSharpValueOption<OpenSession<Direction, Operator>>.NewValueSome(open.item)));
            default:
                return state;
        }
    }

    public int CompareTo(TStateEvent<Direction, Operator> obj) => 0;

    public int CompareTo(object obj) => CompareTo((TStateEvent<Direction, Operator>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        // The cast is kept so that a null or a different type still throws, as in the other
        // CompareTo overloads.
        TStateEvent<Direction, Operator> other = (TStateEvent<Direction, Operator>)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TStateEvent<Direction, Operator> obj, IEqualityComparer comp) => true;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent<Direction, Operator> other && Equals(other, comp);

    public bool Equals(TStateEvent<Direction, Operator> obj) => true;

    public override bool Equals(object obj) => obj is TStateEvent<Direction, Operator> other && Equals(other);
}
