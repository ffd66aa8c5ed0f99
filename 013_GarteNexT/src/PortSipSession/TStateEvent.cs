using System;
using System.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Has no fields. It only binds the session state and Event to the IStateEvent contract, so every
/// value of it is interchangeable.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct TStateEvent : IEquatable<TStateEvent>, IStructuralEquatable, IComparable<TStateEvent>, IComparable, IStructuralComparable, IStateEvent<CallSession.State<Error, Call, Context>, Event, TStateEvent>
{
    /// <summary>
    /// A session that has not registered yet.
    /// </summary>
    public static CallSession.State<Error, Call, Context> InitialState =>
        CallSession.State<Error, Call, Context>.NewState(FSharpResult<CallSession.OkState<Call, Context>, Error>.NewError(Error.NotRegistered));

    public static CallSession.State<Error, Call, Context> Reducer(CallSession.State<Error, Call, Context> state, Event @event) => StateModule.reducer(state, @event);

    public int CompareTo(TStateEvent obj) => 0;

    public int CompareTo(object obj) => CompareTo((TStateEvent)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        _ = (TStateEvent)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TStateEvent obj, IEqualityComparer comp) => true;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent other && Equals(other, comp);

    public bool Equals(TStateEvent obj) => true;

    public override bool Equals(object obj) => obj is TStateEvent other && Equals(other);
}
