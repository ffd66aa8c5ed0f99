/*
 * Holds the ordered key list of a result set as an immutable value: TStateEvent.InitialState
 * starts it empty and TStateEvent.Reducer returns a new State for each event rather than changing
 * the old one. Equality, hashing and ordering all take in the whole list, so order counts: keys
 * [a; b] and [b; a] make unequal states.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace GarteNex.Platform.Domain.ResultSet;

/// <summary>
/// The keys a query currently yields, in the order they joined the result.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct State<TKey> : IEquatable<State<TKey>>, IStructuralEquatable, IComparable<State<TKey>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<TKey> keys;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<TKey> Keys
    {
        [DebuggerNonUserCode]
        get => keys;
    }

    public State(FSharpList<TKey> keys)
    {
        this.keys = keys;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<State<TKey>, string>, Unit, string, string, State<TKey>>("%+A"))
            .Invoke(this);

    public int CompareTo(State<TKey> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((State<TKey>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State<TKey>)obj;
        // F# lists compare element by element, and a list that is a prefix of another sorts first,
        // e.g. [1; 2] before [1; 2; 0].
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, keys, other.keys);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // With hash starting at zero the shift term is zero, so the result is the seed plus the
        // list's structural hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, keys) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is State<TKey> other &&
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, keys, other.keys);

    public bool Equals(State<TKey> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(keys, obj.keys);

    public override bool Equals(object obj) => obj is State<TKey> other && Equals(other);
}
