using System;
using System.Collections;
using GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// Has no fields. It binds the app's State and Event to the IStateEvent contract, so the app state
/// is the fold of its events from StateModule.initial; every value of it is interchangeable.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct TStateEvent : IEquatable<TStateEvent>, IStructuralEquatable, IComparable<TStateEvent>, IComparable, IStructuralComparable, IStateEvent<State, Event, TStateEvent>
{
    public static State InitialState => StateModule.initial;

    public static State Reducer(State state, Event @event) => StateModule.reducer(state, @event);

    public int CompareTo(TStateEvent obj) => 0;

    /// <summary>
    /// The unboxing cast throws for any other type, unlike Equals(object), which returns false.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TStateEvent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((TStateEvent)obj);

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TStateEvent obj, IEqualityComparer comp) => true;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent other && Equals(other, comp);

    public bool Equals(TStateEvent obj) => true;

    public override bool Equals(object obj) => obj is TStateEvent other && Equals(other);
}
