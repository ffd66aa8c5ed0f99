using System;
using System.Collections;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// Has no fields. It only binds State and Event to the IStateEvent contract, so that a profile's
/// state can be rebuilt from its events; every value of it is interchangeable.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct TStateEvent<Address> : IEquatable<TStateEvent<Address>>, IStructuralEquatable, IComparable<TStateEvent<Address>>, IComparable, IStructuralComparable, IStateEvent<State<Address>, Event<Address>, TStateEvent<Address>>
{
    public static State<Address> InitialState => State.initial<Address>();

    public static State<Address> Reducer(State<Address> state, Event<Address> @event) => State.reducer(state, @event);

    public int CompareTo(TStateEvent<Address> obj) => 0;

    /// <summary>
    /// The unboxing cast throws for any other type, unlike Equals(object), which returns false.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TStateEvent<Address>)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((TStateEvent<Address>)obj);

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TStateEvent<Address> obj, IEqualityComparer comp) => true;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent<Address> other && Equals(other, comp);

    public bool Equals(TStateEvent<Address> obj) => true;

    public override bool Equals(object obj) => obj is TStateEvent<Address> other && Equals(other);
}
