using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain.ResultSet;

/// <summary>
/// Carries no data; it supplies the empty result set and the step that applies one event. Every
/// instance equals every other.
/// </summary>
[Serializable]
[Struct]
public readonly struct TStateEvent<TKey> : IEquatable<TStateEvent<TKey>>, IStructuralEquatable, IComparable<TStateEvent<TKey>>, IComparable, IStructuralComparable, IStateEvent<State<TKey>, Event<TKey>, TStateEvent<TKey>>
{
    public static State<TKey> InitialState => new State<TKey>(FSharpList<TKey>.Empty);

    /// <summary>
    /// An added key goes to the end unless it is already there; a removed key is dropped wherever
    /// it stands, and removing an absent key changes nothing.
    /// </summary>
    public static State<TKey> Reducer(State<TKey> state, Event<TKey> @event)
    {
        switch (@event)
        {
            case Event<TKey>.Added added:
                return ListModule.Contains(added.item, state.keys)
                    ? state
                    : new State<TKey>(ListModule.Append(state.keys, FSharpList<TKey>.Cons(added.item, FSharpList<TKey>.Empty)));
            default:
                var removed = (Event<TKey>.Removed)@event;
                return new State<TKey>(ListModule.Filter(FuncConvert.FromFunc((TKey key) => !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(key, removed.item)), state.keys));
        }
    }

    public int CompareTo(TStateEvent<TKey> obj) => 0;

    public int CompareTo(object obj) => CompareTo((TStateEvent<TKey>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        _ = (TStateEvent<TKey>)obj;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp) => 0;

    public override int GetHashCode() => 0;

    public bool Equals(object obj, IEqualityComparer comp) => obj is TStateEvent<TKey>;

    public bool Equals(TStateEvent<TKey> obj) => true;

    public override bool Equals(object obj) => obj is TStateEvent<TKey>;
}
